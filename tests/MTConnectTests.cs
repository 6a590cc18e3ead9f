using System.Xml.Linq;
using MitaZaCF.MTConnect;
using Xunit;

namespace MitaZaCF.Tests
{
	public class MTConnectTests
	{
		static readonly XNamespace ns = "urn:mtconnect.org:MTConnectStreams:1.1";

		[Theory]
		[InlineData("12.5", 12.5)]
		[InlineData("UNAVAILABLE", null)]
		[InlineData("null", null)]
		[InlineData("", null)]
		[InlineData("fast", null)]
		public void SampleParsesTextOrGivesNull(string text, double? expected)
		{
			ISample sample = new Sample(ns, new XElement("Position", text));
			Assert.Equal("Position", sample.Type);
			Assert.Equal(expected, sample.Value);
		}

		[Fact]
		public void EventTakesTypeFromNameAndValueFromText()
		{
			var ev = new Event<string>(ns, XElement.Parse("<Execution>ACTIVE</Execution>"));
			Assert.Equal("Execution", ev.Type);
			Assert.Equal("ACTIVE", ev.Value);
		}

		[Fact]
		public void ConditionTakesStateFromNameAndTypeFromAttribute()
		{
			ICondition warning = new Condition(ns, XElement.Parse("<Warning type=\"TEMPERATURE\">Too hot</Warning>"));
			Assert.Equal("Warning", warning.ConditionType);
			Assert.Equal("Warning", warning.Value);
			Assert.Equal("TEMPERATURE", warning.Type);
			Assert.Null(new Condition(ns, XElement.Parse("<Normal/>")).Type);
		}
	}
}
