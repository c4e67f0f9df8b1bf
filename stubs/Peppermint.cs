// Stand-in for Peppermint DataBinding (outside code): bindable objects that notify their binders of a
// changed property, commands, observable lists and the data context of a bound object.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Peppermint.DataBinding
{
    public class BindableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) =>
            Set(ref field, value, this, PropertyChanged, propertyName);

        /// <summary>Stores the value and notifies when it changes.</summary>
        internal static bool Set<T>(ref T field, T value, object sender, PropertyChangedEventHandler handler, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }

    public class BindableMonoBehaviour : MonoBehaviour, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null) =>
            BindableObject.Set(ref field, value, this, PropertyChanged, propertyName);
    }

    public interface ICommand
    {
        void Execute();
    }

    public class DelegateCommand : ICommand
    {
        private readonly Action _execute;

        public DelegateCommand(Action execute) => _execute = execute;

        public void Execute() => _execute();
    }

    public class ObservableList<T> : ObservableCollection<T>
    {
    }

    public class DataContext : MonoBehaviour
    {
        public object Source;
    }
}
