// Stand-in for DevExpress.Mvvm's ViewModelBase (the DevExpressMvvm package is not served by the
// package registry here): keeps each property's value under the property's name and raises
// PropertyChanged when it changes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace DevExpress.Mvvm
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly ConcurrentDictionary<string, object> _values = new();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetProperty<T>(Expression<Func<T>> expression)
        {
            return _values.TryGetValue(PropertyName(expression), out var value) ? (T)value : default;
        }

        protected bool SetProperty<T>(Expression<Func<T>> expression, T value)
        {
            if (EqualityComparer<T>.Default.Equals(GetProperty(expression), value)) return false;

            string name = PropertyName(expression);
            _values[name] = value;
            RaisePropertiesChanged(name);
            return true;
        }

        protected void RaisePropertiesChanged(params string[] propertyNames)
        {
            foreach (var name in propertyNames)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The expression must read a property, as in () => Name; any other expression throws.
        /// </summary>
        private static string PropertyName<T>(Expression<Func<T>> expression)
        {
            return ((MemberExpression)expression.Body).Member.Name;
        }
    }
}
