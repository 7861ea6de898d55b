/*
 * Declares three enums: named schema kinds, term actions, and the body or header location.
 */
using System;
namespace JALRERIX.Tools.Xml.Schema {
	public enum SchemaNamedType {Attribute, Element, Group, Type}
}

namespace JALRERIX.Tools.Xml.Schema.Term {
	public enum Action {Leave, Require, Prohibit, DefaultValue, Fixed, MaxOccurs, Type}
}

namespace JALRERIX.Tools.Xml.Schema.Term.Location {
	public enum Locus {Body, Header}
}
