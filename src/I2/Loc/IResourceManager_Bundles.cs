/*
 * Contract for loading an asset of a given type from a bundle path.
 */
using UnityEngine;


namespace I2.Loc
{
	public interface IResourceManager_Bundles
	{
		Object     LoadFromBundle(string path, System.Type assetType);
	}
}
