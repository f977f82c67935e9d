// Tests of reading card files and of saving and loading panel states through XmlSerializer.
using System;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace StrainGaugeSimulatorSFP
{
	/// <summary>
	/// Checks how XmlSerializer maps the card and state types to and from inline XML strings. Load
	/// deserializes a string through a StringReader; Card supplies the card's root opening tag, and
	/// StateNamespace the namespace the state root must carry. One test saves a State and reads it
	/// back, another parses equivalent hand-written XML, and both pass through AssertSampleState,
	/// so the two paths must yield the same values.
	/// </summary>
	public class XmlTests
	{
		private const string Card = "<data xmlns='www.obnotraswitch.com/soft-front-panel/strainGauge'>";
		private const string StateNamespace = "www.obnotraswitch.com/state/strain-gauge-simulator-sfp";

		private static object Load(Type type, string xml)
		{
			return new XmlSerializer(type).Deserialize(new StringReader(xml));
		}

		[Fact]
		public void ReadsCardChannelsInOrder()
		{
			// The first channel sets all four attributes, which the assertion below maps to
			// MinimumResistance, MaximumResistance, ReferenceResistance and Resolution in that
			// order. The second sets only int_Delta, so a sparse channel must still parse.
			SimulationsXML card = (SimulationsXML)Load(typeof(SimulationsXML), Card + "<channels>"
				+ "<channel min_resistance='100' max_resistance='200' ref_resistance='120' int_Delta='0.5'/>"
				+ "<channel int_Delta='0.25'/></channels></data>");
			ChannelInfo first = (ChannelInfo)card.ChannelsInformation.Channels[0];
			Assert.Equal(new double[] { 100, 200, 120, 0.5 }, new double[] { first.MinimumResistance, first.MaximumResistance, first.ReferenceResistance, first.Resolution });
			Assert.Equal(0.25, ((ChannelInfo)card.ChannelsInformation.Channels[1]).Resolution);
			Assert.Equal(2, card.ChannelsInformation.Channels.Count);
		}

		/// <summary>
		/// Only the second channel is checked, because the hand-written XML gives the first channel
		/// no strainSettings.
		/// </summary>
		private static void AssertSampleState(State state)
		{
			ChannelStates second = (ChannelStates)state.Channels.Statuses[1];
			Assert.Equal("SG8", state.CardType);
			Assert.Equal(2, state.Monitor);
			Assert.Equal(2, state.Channels.Statuses.Count);
			Assert.Equal(120.0, second.CurrentResistance);
			Assert.Equal("5;6;7;8", second.StrainSettings);
		}

		[Fact]
		public void SavesStateThatLoadsBack()
		{
			State state = new State();
			state.CardType = "SG8";
			state.Monitor = 2;
			foreach (double resistance in new double[] { 350, 120 })
			{
				ChannelStates channel = new ChannelStates();
				channel.CurrentResistance = resistance;
				channel.StrainSettings = "5;6;7;8";
				state.Channels.Statuses.Add(channel);
			}
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(State)).Serialize(writer, state);
			// The saved root must be named state in StateNamespace, the same name the loading and
			// rejection tests use.
			Assert.Equal(XName.Get("state", StateNamespace), XDocument.Parse(writer.ToString()).Root.Name);
			AssertSampleState((State)Load(typeof(State), writer.ToString()));
		}

		[Fact]
		public void LoadsStateChannelsInOrder()
		{
			AssertSampleState((State)Load(typeof(State), "<state xmlns='" + StateNamespace + "'><cardtype>SG8</cardtype><monitor>2</monitor><channels>"
				+ "<channel currentResistance='350'/><channel currentResistance='120' strainSettings='5;6;7;8'/></channels></state>"));
		}

		[Fact]
		public void MissingElementsKeepDefaults()
		{
			// An empty data element still yields an empty, non-null channel list, and a bare
			// channel element gets the strain settings 0;0;0;0.
			Assert.Empty(((SimulationsXML)Load(typeof(SimulationsXML), Card + "</data>")).ChannelsInformation.Channels);
			State state = (State)Load(typeof(State), "<state xmlns='" + StateNamespace + "'><channels><channel/></channels></state>");
			Assert.Equal("0;0;0;0", ((ChannelStates)state.Channels.Statuses[0]).StrainSettings);
		}

		[Theory]
		[InlineData(typeof(SimulationsXML), "<data xmlns='other'/>")]
		[InlineData(typeof(State), "<state xmlns='other'/>")]
		public void RejectsRootInOtherNamespace(Type type, string xml)
		{
			// XmlSerializer throws InvalidOperationException when the root element's namespace
			// differs from the one the type expects.
			Assert.Throws<InvalidOperationException>(delegate { Load(type, xml); });
		}
	}
}
