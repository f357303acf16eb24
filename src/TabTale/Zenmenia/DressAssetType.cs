/*
 * Asset forms: icon is zero, model is one and material is two.
 */
namespace TabTale.Zenmenia{
	public enum DressAssetType
	{
		Icon =0,
		Model =1,
		Material =2,
	}
}
