/*
 * Extension helpers for an IVisited tree: one collects the nearest descendants of a given type,
 * and one tests whether a schema object appears among a node's ancestors.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace JALRERIX.Tools.Xml.Schema
{
	public static class VisitedExtensions
	{
		public static IEnumerable<TVisited> GetChildren<TVisited>(this IVisited current)
			where TVisited : class, IVisited
		{
			List<TVisited> children = new List<TVisited>();

			foreach (IVisited child in current.Children)
			{
				if (typeof(TVisited).IsAssignableFrom(child.GetType()))
				{
					children.Add(child as TVisited);
				}
				else
				{
					// Only non-matching children are searched deeper, so matches nested under an
					// earlier match are skipped.
					children.AddRange(child.GetChildren<TVisited>());
				}
			}

			return children;
		}

		public static bool IsAncestorOf(this IVisited current, XmlSchemaObject schemaObject)
		{
			if (current.Parent == null)
			{
				return false;
			}

			return current.Parent.SchemaObject.Equals(schemaObject) || current.Parent.IsAncestorOf(schemaObject);
		}
	}
}
