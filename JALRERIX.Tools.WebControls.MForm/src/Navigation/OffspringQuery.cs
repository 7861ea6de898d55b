using System;
using System.Collections.Generic;

using JALRERIX.Tools.WebControls.MForm.Controls;
using JALRERIX.Tools.WebControls.MForm.Controls.Items;

namespace JALRERIX.Tools.WebControls.MForm.Navigation
{
    /// <summary>
    /// Основной класс выборки для Offspring.
    /// Отвечает за основные быстрые выборки.
    /// Для Expanded класса будет собственный класс выборки.
    /// </summary>
    public class OffspringQuery : NavigatorQuery<OffspringItem>
    {
        #region Public Constructor
        /// <summary>
        /// Основной конструктор выборки
        /// </summary>
        /// <param name="item">Базовый элемент выборки</param>
        public OffspringQuery(OffspringItem item)
            : base(item)
        { }
        #endregion Public Constructor

        #region Public Properties
        /// <summary>
        /// Потомки и себя
        /// </summary>
        public override IEnumerable<OffspringItem> DescendantsAndSelf
        {
            // Every query in this class delegates to StaticOffspringQuery, so the instance and
            // static paths give the same results for the same item.
            get { return StaticOffspringQuery.GetDescendantsAndSelf(Item); }
        }
        #endregion Public Properties

        #region Override Methods
        /// <summary>
        /// Находит всех имеющихся потомков
        /// </summary>
        /// <returns>Список потомков</returns>
        public override IEnumerable<OffspringItem> FindChildren()
        {
            // Returns only the direct children of Item; deeper descendants are reached through
            // DescendantsAndSelf.
            return StaticOffspringQuery.FindChildren(Item);
        }

        /// <summary>
        /// Находит всех потомков среди детей, у которых
        /// уникальное имя равно заданному
        /// </summary>
        /// <param name="name">Уникальное имя для поиска</param>
        /// <returns>Список потомков</returns>
        public override IEnumerable<OffspringItem> FindChildrenByName(string name)
        {
            // Matches on the unique name, which differs from the local-name and prefix matches
            // below.
            return StaticOffspringQuery.FindChildrenByName(Item, name);
        }

        /// <summary>
        /// Находит всех потомков среди детей, у которых
        /// локальное имя равно заданному
        /// </summary>
        /// <param name="localName">Локальное имя для поиска</param>
        /// <returns>Список потомков</returns>
        public override IEnumerable<OffspringItem> FindChildrenByLocalName
                (string localName)
        {
            return StaticOffspringQuery.FindChildrenByLocalName(Item, localName);
        }

        /// <summary>
        /// Находит всех потомков среди детей, у которых
        /// префикс равен заданному
        /// </summary>
        /// <param name="prefix">Префикс для поиска</param>
        /// <returns>Список потомков</returns>
        public override IEnumerable<OffspringItem> FindChildrenByPrefix(string prefix)
        {
            return StaticOffspringQuery.FindChildrenByPrefix(Item, prefix);
        }

        /// <summary>
        /// Метод, возвращающий родительский класс базового элемента
        /// </summary>
        /// <returns>Родительский класс</returns>
        public override OffspringItem FindParent()
        {
            // Returns null for the root item when ParentItem is null, so callers walking upward
            // must stop on null.
            return Item.ParentItem;
        }

        /// <summary>
        /// Метод для проверки индекса.
        /// Используется для выбора по индексу.
        /// </summary>
        /// <param name="position">Заданный индекс</param>
        /// <returns>
        /// <c>true</c>, если индекс равен заданноу;
        /// <c>false</c> в противном случае;
        /// </returns>
        public override bool IndexEquals(int position)
        {
            // Compares with Item.Index exactly as stored, with no shift between zero- and
            // one-based positions, so a positional predicate must already use the same base as
            // Index.
            return position == Item.Index;
        }

        /// <summary>
        /// Используется для проверки, является ли данный класс для выборке
        /// класса атрибута
        /// </summary>
        public override bool IsAttribute()
        {
            // Attribute and element are tested separately, so an item may need both checks to be
            // classified.
            return StaticOffspringQuery.IsAttribute(Item);
        }

        /// <summary>
        /// Используется для проверки, является ли данный класс для выборке
        /// элементом
        /// </summary>
        /// <returns><c>true</c>, если это элемент, иначе - <c>false</c></returns>
        public override bool IsElement()
        {
            return StaticOffspringQuery.IsElement(Item);
        }

        /// <summary>
        /// Метод для проверки уникального имени.
        /// Используется для выбора по нему.
        /// </summary>
        /// <param name="name">Заданное имя</param>
        /// <returns>
        /// <c>true</c>, если имена равны;
        /// <c>false</c> в противном случае;
        /// </returns>
        public override bool NameEquals(string name)
        {
            // The comparison rule, including case handling, is whatever
            // StaticOffspringQuery.NameEquals applies.
            return StaticOffspringQuery.NameEquals(Item, name);
        }
        #endregion Override Methods
    }
}
