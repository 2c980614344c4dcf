/*
 * Update kinds used in XML serialization, from NoUpdate (0) to ExeUpdate (3).
 */
namespace calvato.wsUpdate
{
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public enum UpdateType
	{
		NoUpdate = 0,
		FullUpdate = 1,
		CoreUpdate = 2,
		ExeUpdate = 3
	};
}
