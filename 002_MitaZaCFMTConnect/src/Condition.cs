/*
 * Wraps an XML condition element, using its element name as both ConditionType and Value.
 */
using System;
using System.Xml.Linq;
using MitaZaCF.MTConnect;

namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// Wrapper class to consistently expose conditions
	/// </summary>
	public class Condition : DataElementBase<string>, ICondition
	{
		public string ConditionType { get; protected internal set; }

		internal Condition(XNamespace ns, XElement element)
			: base(ns, element)
		{
			this.ConditionType = element.Name.LocalName;
			Value = ConditionType;

			// The type attribute is optional; if it is missing, Type is left unchanged.
			var t = element.Attribute("type");
			if(t != null)
				Type = t.Value;
		}
	}
}
