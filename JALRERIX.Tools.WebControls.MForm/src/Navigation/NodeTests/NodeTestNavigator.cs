using System.Collections.Generic;
using System.Linq;

using JALRERIX.Tools.WebControls.MForm.Navigation.XPath;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.NodeTests
{
    /// <summary>
    /// Выборка на основе типов выборок
    /// </summary>
    /// <typeparam name="T">Тип выборки</typeparam>
    /// <typeparam name="TLocator">XPath локатор для выборки</typeparam>
    public abstract class NodeTestNavigator<T, TLocator> : Navigator<T, TLocator>
        where TLocator : NodeTest
    {
        /// <summary>
        /// Конструктор выборки "выбор на основе типов"
        /// </summary>
        /// <param name="parent">Родительская выборка</param>
        /// <param name="locator">Используемый локатор</param>
        protected NodeTestNavigator(INavigator<T> parent, TLocator locator)
            : base(parent, locator)
        {
        }

        /// <summary>
        /// Возвращает результат выборок предыдущего шага
        /// </summary>
        /// <returns>Тот же результат, что и у предыдущего шага</returns>
        protected IEnumerable<T> CurrentResults()
        {
            // Re-evaluates the parent chain on each call, so results are not cached between steps.
            return Parent.Select();
        }
    }

    /// <summary>
    /// Выборка для выбора потомков и себя
    /// </summary>
    /// <typeparam name="T">Тип выборки</typeparam>
    public class DescendantOrSelfTestNavigator<T>
        : NodeTestNavigator<T, DescendantOrSelfTest>
    {
        /// <summary>
        /// Конструктор выборки для потомков
        /// </summary>
        /// <param name="parent">Родительская выборка</param>
        /// <param name="locator">Используемый локатор</param>
        public DescendantOrSelfTestNavigator(
            INavigator<T> parent, DescendantOrSelfTest locator)
            : base(parent, locator)
        {
        }

        /// <summary>
        /// Выбор по спецификации
        /// </summary>
        /// <returns>Результат выборки</returns>
        public override IEnumerable<T> Select()
        {
            // Distinct is needed because nested context items yield overlapping subtrees; for
            // example, a parent and its child both produce the child's descendants.
            return CurrentResults()
                .SelectMany(item => Query(item).DescendantsAndSelf)
                .Distinct();
        }
    }

    /// <summary>
    /// Выборка для выбора детей по локальному имени
    /// </summary>
    /// <typeparam name="T">Тип выборки</typeparam>
    public class AllWithLocalNameTestNavigator<T>
        : NodeTestNavigator<T, AllWithLocalNameTest>
    {
        /// <summary>
        /// Конструктор выборки для выбора детей по локальному имени
        /// </summary>
        /// <param name="parent">Родительская выборка</param>
        /// <param name="locator">Используемый локатор</param>
        public AllWithLocalNameTestNavigator(
            INavigator<T> parent, AllWithLocalNameTest locator)
            : base(parent, locator)
        {
        }

        /// <summary>
        /// Выбор по спецификации
        /// </summary>
        /// <returns>Результат выборки</returns>
        public override IEnumerable<T> Select()
        {
            // No Distinct is applied here; direct children of distinct parents cannot repeat
            // unless the context itself holds duplicates.
            return CurrentResults()
                .SelectMany(child =>
                        Query(child).FindChildrenByLocalName(Locator.LocalName));
        }
    }
}
