// Replacement of the uFrame framework: ModelCollection<T>, a view model's observable list. Adds,
// removes, replacements and resets (Clear) raise CollectionChanged, as ObservableCollection does.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace uFrame.MVVM.ViewModels
{
    public class ModelCollection<T> : ObservableCollection<T>, IObservableProperty
    {
        public ModelCollection()
        {
        }

        public ModelCollection(ViewModel owner, string propertyName, IEnumerable<T> items = null)
        {
            PropertyName = propertyName;
            if (items != null)
            {
                foreach (var item in items)
                {
                    Items.Add(item);
                }
            }
        }

        public string PropertyName { get; private set; }

        /// <summary>
        /// Adds the items in order, each told as an add.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public IDisposable SubscribeInternal(Action<object> onChanged)
        {
            NotifyCollectionChangedEventHandler handler = (sender, args) => onChanged(this);
            CollectionChanged += handler;
            return new ViewModelDisposable(() => CollectionChanged -= handler);
        }
    }
}
