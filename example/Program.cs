// Example: reads a card file and a saved state, prints their values, then saves the state to standard output.
using System;
using System.IO;
using System.Xml.Serialization;

namespace StrainGaugeSimulatorSFP
{
	/// <summary>
	/// Reads two XML files named by the first and second arguments. It deserializes the card
	/// through Load and prints each channel's resistances and resolution, numbered from one. It
	/// then deserializes a State and prints its card type, monitor and per-channel values. Finally
	/// it writes that same State back out as XML on standard output.
	/// </summary>
	public class Program
	{
		private static object Load(Type type, string path)
		{
			// The using block closes the file once Deserialize returns, including when it throws.
			using (FileStream file = File.OpenRead(path))
			{
				return new XmlSerializer(type).Deserialize(file);
			}
		}

		public static void Main(string[] args)
		{
			SimulationsXML card = (SimulationsXML)Load(typeof(SimulationsXML), args[0]);
			for (int i = 0; i < card.ChannelsInformation.Channels.Count; i++)
			{
				ChannelInfo channel = (ChannelInfo)card.ChannelsInformation.Channels[i];
				Console.WriteLine("Channel {0}: minimum {1}, maximum {2}, reference {3}, resolution {4}", i + 1,
					channel.MinimumResistance, channel.MaximumResistance, channel.ReferenceResistance, channel.Resolution);
			}

			State state = (State)Load(typeof(State), args[1]);
			Console.WriteLine("Card type {0}, monitor {1}", state.CardType, state.Monitor);
			for (int i = 0; i < state.Channels.Statuses.Count; i++)
			{
				ChannelStates channel = (ChannelStates)state.Channels.Statuses[i];
				Console.WriteLine("Channel {0}: current resistance {1}, strain settings {2}", i + 1,
					channel.CurrentResistance, channel.StrainSettings);
			}

			new XmlSerializer(typeof(State)).Serialize(Console.Out, state);
			Console.WriteLine();
		}
	}
}
