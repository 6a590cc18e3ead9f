using System;
using System.Xml.Linq;

namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// Represents an Event data item
	/// </summary>
    public class Event<T> : DataElementBase<T>, IEvent
	{
		/// <summary>
		/// The element's local name becomes Type, and any value handling is left to the base.
		/// </summary>
		internal Event(XNamespace ns, XElement element)
			: base(ns, element)
		{
            Type = element.Name.LocalName;
		}
	}
}
