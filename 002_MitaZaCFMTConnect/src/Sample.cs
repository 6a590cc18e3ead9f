/*
 * Turns an XML sample element's text into a nullable double, taking Type from the element name;
 * the UNAVAILABLE and NULL markers, empty text and unparsable text all become null.
 */
using System;
using System.Xml.Linq;
using MitaZaCF.MTConnect;

namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// Sample data item class
	/// </summary>
	public class Sample : DataElementBase<double?>, ISample
	{
		internal Sample(XNamespace ns, XElement element)
			: base(ns, element)
		{
			Type = element.Name.LocalName;

			if (string.Compare(element.Value, "UNAVAILABLE", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				Value = null;
			}
			else if (string.Compare(element.Value, "NULL", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				Value = null;
			}
			else if (string.IsNullOrEmpty(element.Value))
			{
				Value = null;
			}
			else
			{
				// Any parse failure, such as "12.5mm", is caught and stored as null rather than
				// thrown.
				try
				{
					Value = double.Parse(element.Value);
				}
				catch
				{
					Value = null;
				}
			}
		}
    }
}
