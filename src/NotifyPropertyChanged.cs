using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

namespace TalraVex
{
    /// <summary>
    /// Base class for objects that notify about changes of their properties.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler lastHandler = propertyChanged;
                PropertyChangedEventHandler newHandler;
                PropertyChangedEventHandler desiredValue;
                do
                {
                    newHandler = lastHandler;
                    desiredValue = (PropertyChangedEventHandler)Delegate.Combine(newHandler, value);
                    lastHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, desiredValue, newHandler);
                }
                while (lastHandler != newHandler);
            }
            remove
            {
                PropertyChangedEventHandler lastHandler = propertyChanged;
                PropertyChangedEventHandler newHandler;
                PropertyChangedEventHandler desiredValue;
                do
                {
                    newHandler = lastHandler;
                    desiredValue = (PropertyChangedEventHandler)Delegate.Remove(newHandler, value);
                    lastHandler = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, desiredValue, newHandler);
                }
                while (lastHandler != newHandler);
            }
        }

        /// <summary>
        /// used to raise the <see cref="E:PropertyChanged"/> event for a specific property
        /// </summary>
        /// <typeparam name="T">the type of the Property</typeparam>
        /// <param name="propertyExpression">the propertyExpression.</param>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
                string propertyName = memberExpression.Member.Name;
                this.RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// used to raise the <see cref="E:PropertyChanged"/> event for a specific property
        /// </summary>
        /// <param name="propertyName">the property name</param>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.propertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
