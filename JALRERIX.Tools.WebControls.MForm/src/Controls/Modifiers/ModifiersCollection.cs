using System;
using System.Collections.ObjectModel;

using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Controls.Modifiers
{
    /// <summary>
    /// Коллекция модификаторов.
    /// </summary>
    internal class ModifiersCollection<TModifier, T, TItem>
        : Collection<TModifier>
        where TModifier : Modifier<T, TItem>
        where T : Offspring
        where TItem : OffspringItem
    {
        #region Private Fields
        /// <summary>
        /// Родитель модификаторов
        /// </summary>
        T parent;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Конструктор коллекции
        /// </summary>
        /// <param name="parent">Родитель модификаторов</param>
        public ModifiersCollection(T parent)
        {
            // The parent must be non-null, because InsertItem and RemoveItem subscribe to its
            // events.
            Parent = parent;
        }
        #endregion Public Constructors

        #region Public Properties
        /// <summary>
        /// Родитель модификаторов
        /// </summary>
        public T Parent
        {
            get { return parent; }
            private set { parent = value; }
        }
        #endregion Public Properties

        #region Protected Methods
        /// <summary>
        /// Переопределем метод вставки нового элемента
        /// для добавления необходимых обработчиков
        /// </summary>
        /// <param name="index">Индекс вставки элемента</param>
        /// <param name="item">Вставляемый элемент</param>
        protected override void InsertItem(int index, TModifier item)
        {
            base.InsertItem(index, item);

            // Each inserted modifier gets its own subscriptions; inserting the same modifier twice
            // makes its handlers run twice per event.
            Parent.Init += item.OnBasisInitInternal;
            Parent.Load += item.OnBasisLoadInternal;
            Parent.PreRender += item.OnBasisPreRenderInternal;
            Parent.ItemCreated += item.OnItemCreatedInternal;
            // Items created before this modifier was added never raise ItemCreated for it, so they
            // are replayed here.
            AddEventsForExistingItems(item);
        }
        /// <summary>
        /// Переопределем метод выемки существующего элемента
        /// для удаления обработчиков
        /// </summary>
        /// <param name="index">Индекс удаляемого элемента</param>
        protected override void RemoveItem(int index)
        {
            // The handlers are taken from the item before it is removed, since it cannot be looked
            // up by index afterwards.
            TModifier oldItem = this[index];

            Parent.Init -= oldItem.OnBasisInitInternal;
            Parent.Load -= oldItem.OnBasisLoadInternal;
            Parent.PreRender -= oldItem.OnBasisPreRenderInternal;
            Parent.ItemCreated -= oldItem.OnItemCreatedInternal;
            // Items already created drop its item handlers too.
            if (Parent.HasControls())
                foreach (OffspringItem existingItem in Parent.Items)
                    oldItem.OnItemRemovedInternal(existingItem);

            base.RemoveItem(index);
        }

        /// <summary>
        /// Removes each modifier on its own, so its handlers go with it.
        /// </summary>
        protected override void ClearItems()
        {
            while (Count > 0)
                RemoveItem(Count - 1);
        }

        /// <summary>
        /// Unhooks the replaced modifier and hooks the new one.
        /// </summary>
        protected override void SetItem(int index, TModifier item)
        {
            RemoveItem(index);
            InsertItem(index, item);
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Вызывает предыдущие созданные итемы
        /// </summary>
        private void AddEventsForExistingItems(TModifier item)
        {
            // Parent.Items is enumerated only when child controls exist; in the replay, the
            // collection itself is passed as the sender.
            if (Parent.HasControls())
                foreach (OffspringItem existingItem in Parent.Items)
                    item.OnItemCreatedInternal(
                        this,
                        new OffspringItemEventArgs(existingItem, existingItem.Index)
                        );
        }
        #endregion Private Methods
    }
}
