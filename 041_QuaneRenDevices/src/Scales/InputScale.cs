/*
 * A weighing-scale input device that raises WeightInputed through the delegate declared here.
 */
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Scales
{
	public delegate void WeightInputedEventHandler(object sender, WeightInputedEventArgs e);

	public interface IScaleInput : IDevice
	{
		event WeightInputedEventHandler WeightInputed;
	}
}
