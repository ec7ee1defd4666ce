using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace TalraVex
{
    /// <summary>
    /// Base class for objects that notify about changes of their properties.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// used to raise the <see cref="E:PropertyChanged"/> event for a specific property
        /// </summary>
        /// <typeparam name="T">the type of the Property</typeparam>
        /// <param name="propertyExpression">the propertyExpression.</param>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Only a plain property access such as () => Name raises the event. Any other
            // expression body is ignored without an error.
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
                // The name comes from the member itself, so renaming the property keeps the event
                // name in step.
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
            // Copying the delegate first keeps the null check and the call on the same handler
            // list if a handler unsubscribes in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
