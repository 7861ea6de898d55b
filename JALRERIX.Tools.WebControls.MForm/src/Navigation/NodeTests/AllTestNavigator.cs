/*
 * Steps from each current result to the children found for it and joins them into one flat
 * sequence, with no further filtering.
 */
using System.Collections.Generic;
using System.Linq;
using JALRERIX.Tools.WebControls.MForm.Navigation.XPath.NodeTests;

namespace JALRERIX.Tools.WebControls.MForm.Navigation.NodeTests {
    public class AllTestNavigator<T> : NodeTestNavigator<T, AllTest> {
        
        public AllTestNavigator(INavigator<T> parent, AllTest locator) : 
                base(parent, locator) {
        }
        
        public override IEnumerable<T> Select() {
            // SelectMany keeps the order of the current results, with each item's children grouped
            // together.
            return CurrentResults().SelectMany(item => Query(item).FindChildren());
        }
    }
}
