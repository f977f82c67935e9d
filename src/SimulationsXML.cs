using System;
using System.Xml.Serialization;
using System.Collections;

namespace StrainGaugeSimulatorSFP
{
	/// <summary>
	/// The namespace must match the card file exactly, or deserialization rejects the root element.
	/// </summary>
	[XmlRoot("data", Namespace = "www.obnotraswitch.com/soft-front-panel/strainGauge")]

	// Information describing the feature set of strain gauge simulator card extracted from the card's XML file (supplied by plugin)	
	public class SimulationsXML
	{
		/// <summary>
		/// Created here so a file without a "channels" element still yields an empty list rather
		/// than null.
		/// </summary>
		private ChannelsInfo _channels = new ChannelsInfo();

		[XmlElement("channels")]
		public ChannelsInfo ChannelsInformation
		{
			get { return _channels; }
			set { _channels = value; }
		}
	}

	// Information about the simulation range of a channel, to constrain user settings (supplied by plugin)
	public class ChannelInfo
	{
		private double _minResistance;
		private double _maxResistance;
		private double _refResistance;
		private double _resolution;
	
		[XmlAttribute("min_resistance", DataType="double")]	
		public double MinimumResistance
		{
			get { return _minResistance; }
			set { _minResistance = value; }
		}

		[XmlAttribute("max_resistance", DataType="double")]	
		public double MaximumResistance
		{
			get { return _maxResistance; }
			set { _maxResistance = value; }
		}

		[XmlAttribute("ref_resistance", DataType="double")]	
		public double ReferenceResistance
		{
			get { return _refResistance; }
			set { _refResistance = value; }
		}		
		
		/// <summary>
		/// The file names this attribute "int_Delta"; renaming the property is fine, but the
		/// attribute string must match the card file.
		/// </summary>
		[XmlAttribute("int_Delta", DataType="double")] 
		public double Resolution
		{
			get { return _resolution; }
			set { _resolution = value; }
		}
	}
	
	public class ChannelsInfo
	{
		private ArrayList _channels = new ArrayList();
		
		/// <summary>
		/// Each "channel" element becomes one ChannelInfo in this list, in document order; without
		/// this Type argument XmlSerializer could not map an untyped ArrayList entry.
		/// </summary>
		[XmlElement("channel", Type = typeof(ChannelInfo))]			
		public ArrayList Channels
		{
			get { return _channels; }
			set	{ _channels = value; }
		}
	}		
}
