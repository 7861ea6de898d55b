/*
 * Dispatches one schema object to the first registered handler whose parameter type fits the
 * object's runtime type, and passes along the visited node it was paired with. Handlers are tried
 * in the order they were added, and the first match ends the run. A handler for a derived type
 * must therefore be added before the handler for its base type. If no handler fits, Run does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
    public interface IVisited
    {
        IVisited Parent { get; }

        IEnumerable<IVisited> Children { get; }

        XmlSchemaObject SchemaObject { get; }
    }

    public class TraverseFork<TVisited> 
        where TVisited : class, IVisited
    {
        public delegate void TraverseSchemaObject<TSchemaObject>(TSchemaObject schemaObject, TVisited visited);

        public TraverseFork(XmlSchemaObject schemaObject, TVisited visited)
        {
            SchemaObject = schemaObject;
            Visited = visited;
            TraverseMethods = new List<Func<bool>>();
        }

        public XmlSchemaObject SchemaObject { get; private set; }

        public TVisited Visited { get; private set; }

        private List<Func<bool>> TraverseMethods { get; set; }

        public void AddTraverseMethod<TSchemaObject>(TraverseSchemaObject<TSchemaObject> traverseMethod)
            where TSchemaObject : class
        { 
            // The cast with as is deferred until Run, and it yields null when the object is not a
            // TSchemaObject.
            TraverseMethods.Add(
                () => TraverseIfSchemaObjectMatches(traverseMethod, SchemaObject as TSchemaObject, Visited));
        }

        public void Run()
        {
            // Any stops at the first true result, which limits each run to a single handler.
            TraverseMethods.Any(tryTraverse => tryTraverse());
        }

        private static Boolean TraverseIfSchemaObjectMatches<TSchemaObject>(
            TraverseSchemaObject<TSchemaObject> traverse, TSchemaObject schemaObject, TVisited parent)
            where TSchemaObject : class
        {
            if (schemaObject != null)
            {
                traverse(schemaObject, parent);

                return true;
            }

            return false;
        }
    }
}
