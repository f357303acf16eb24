/*
 * Maps a float ratio to a curve value through Get.
 */
namespace TabTale.Animation {

	public interface ICurve
	{
		float Get(float ratio);
	}
}
