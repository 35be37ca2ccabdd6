using System.Linq;

namespace tk2dRuntime
{
	/// <summary>
	/// Implement this interface from your prefab instance, to force the sprite collection to rebuild
	/// when it needs to.
	/// The editor instance will call UsesSpriteCollection to see if the currently updated sprite
	/// collection is being used by it.
	/// If UsesSpriteCollection returns true, it will call ForceBuild to rebuild the sprite collection.
	/// 
	/// This interface must be provided on a MonoBehaviour
	/// </summary>
	public interface ISpriteCollectionForceBuild
	{
		/// <summary>
		/// Returns true if this object uses this sprite collection
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		
		/// <summary>
		/// Forces a rebuild of this sprite's data.
		/// </summary>
		void ForceBuild();
	}
}
