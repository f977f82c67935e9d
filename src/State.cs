/*
 * Defines the saved state document that XmlSerializer reads and writes: a root "state" element
 * holding a card type, a monitor number and a "channels" element with one "channel" entry per
 * channel. Each entry stores its current resistance and strain settings as attributes.
 */
using System;
using System.Xml.Serialization;
using System.Collections;

namespace StrainGaugeSimulatorSFP
{
	[XmlRoot("state", Namespace = "www.obnotraswitch.com/state/strain-gauge-simulator-sfp")]

	public class State
	{
		private string _cardType = string.Empty;
		private int _monitor = 0;
		private ChannelsStates _channels = new ChannelsStates();

		[XmlElement("cardtype", DataType="string")]
		public string CardType
		{
			get { return _cardType; }
			set { _cardType = value; }
		}

		[XmlElement("monitor", DataType="int")]
		public int Monitor
		{
			get { return _monitor; }
			set { _monitor = value; }
		}

		[XmlElement("channels")]
		public ChannelsStates Channels
		{
			get { return _channels; }
			set { _channels = value; }
		}
	}

	// data supplied by the plugin	
	// collection of ChannelState objects
	public class ChannelsStates
	{
		private ArrayList _channels = new ArrayList();

		/// <summary>
		/// The Type argument is needed because the untyped ArrayList gives the serializer no item
		/// type; every item is read and written as ChannelStates.
		/// </summary>
		[XmlElement("channel", Type=typeof(ChannelStates))]
		public ArrayList Statuses
		{
			get { return _channels; }
			set { _channels = value; }
		}
	}

	// individual ChannelState object
	// data supplied by the plugin
	public class ChannelStates
	{
		private double _currentRes;
		/// <summary>
		/// Field initializers run before deserialization, so this four-zero default survives when
		/// the attribute is absent.
		/// </summary>
		private string _strainSettings = "0;0;0;0";
		
		[XmlAttribute("currentResistance")]
		public double CurrentResistance
		{
			get { return _currentRes; }
			set { _currentRes = value; }
		}

		[XmlAttribute("strainSettings")]
		public string StrainSettings
		{
			get { return _strainSettings; }
			set { _strainSettings = value; }
		}
	}
}
