using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// Common base of the MTConnect data elements: the element's type and its value
	/// </summary>
	public abstract class DataElementBase<T>
	{
		/// <summary>
		/// The data item's type
		/// </summary>
		public string Type { get; protected set; }

		/// <summary>
		/// The data item's value
		/// </summary>
		public T Value { get; protected set; }

		/// <summary>
		/// Turns the element's text into T; text that does not convert leaves the default value.
		/// </summary>
		internal DataElementBase(XNamespace ns, XElement element)
		{
			try
			{
				Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(element.Value);
			}
			catch
			{
				Value = default(T);
			}
		}
	}
}
