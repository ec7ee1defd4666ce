/*
 * Routes property-change notifications from one observed object to per-property callbacks
 * registered by property expression; a blank property name runs every registered callback.
 */
#region Using Directives

using System;
using System.Collections.Generic;   
using System.ComponentModel;
using System.Linq.Expressions;

#endregion

namespace TalraVex
{
    public class PropertyChangedHandler
    {
        #region Private Fields

        /// <summary>
        /// Keyed by property name, with one callback per name.
        /// </summary>
        private Dictionary<string, Action<object>> _handlers;

        #endregion

        #region Constructor

        public PropertyChangedHandler(INotifyPropertyChanged obj)
        {
            _handlers = new Dictionary<string, Action<object>>();
            // The source's event now references this handler, so the handler stays alive as long
            // as the source does.
            obj.PropertyChanged += OnPropertyChanged;
        }

        #endregion

        #region Private Methods

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null or empty name says that all properties changed.
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                foreach (Action<object> handler in _handlers.Values)
                    handler(sender);
                return;
            }

            if (!_handlers.ContainsKey(e.PropertyName))
                return;

            _handlers[e.PropertyName](sender);
        }

        #endregion

        #region Public Methods

        public void RegisterHandler<T>(Expression<Func<T>> propertyExpression, Action<object> handler)
        {
            MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
            string propertyName = memberExpression.Member.Name;
            // Indexer assignment replaces any callback already registered for the same name; the
            // expression must be a member access such as () => Name.
            _handlers[propertyName] = handler;
        }

        #endregion
    }

}
