// Stand-in for Vehicle Physics Pro's data bus (VPP is not served here): ints by channel and item.
using System.Collections.Generic;

namespace VehiclePhysics
{
	public class DataBus
	{
		private readonly Dictionary<(int, int), int> values = new Dictionary<(int, int), int>();

		public void Set(int channel, int item, int value)
		{
			values[(channel, item)] = value;
		}

		public int Get(int channel, int item)
		{
			return values.TryGetValue((channel, item), out var value) ? value : 0;
		}
	}
}
