using UnityEngine;

/// <summary>
/// A root class is a game object in the Unity sense
/// that is usually considered a root, unique instance
/// of a certian type of systems--for example the sound
/// system. Typical usage scenario would be a audioRoot
/// singleton that holds high-level methods for sound
/// playing, music playing, muting of specific channels, etc.
/// <para>A derived root would also typically have manipulator
/// objects attached to it, for example a audioEmitter(possibly
/// located on another object) that uses it's parent
/// root to decide at what volume it should play.</para>
/// </summary>
/// <typeparam name="T">The derived root type, for
/// initialization. Follow the Singleton pattern for
/// a clean implementation.</typeparam>

public abstract class aRoot<T> : MonoBehaviour where T : aRoot<T>, new ()
{
	/// <summary>
	/// The main getter starts on CreateAndReturn and switches to SimpleReturn after the first
	/// access, so later lookups skip the null check.
	/// </summary>
	private delegate T ReturnMethod ();                      // defines method that is called by implicit Main reference
	private static bool inited = false;                               // Has the aRoot been succefully inited? Static for mulitple instances
	private static aRoot<T> mainRoot = null;
	private static ReturnMethod returnMethod = CreateAndReturn; // initial method to use is create and return

	/// <summary>
	/// Every constructed instance becomes mainRoot, even a second one; the warning is only logged,
	/// and the newest instance replaces the older reference.
	/// </summary>
	public aRoot ()                              
	{
		if ( inited )
		{
			calvovo.Log.Warning( "Warning: " + Name + "(aRoot) already has an instance." );
		}

		aRoot<T>.mainRoot = this;
		aRoot<T>.inited   = true;
	}

	/// <summary>
	/// If a component already made itself mainRoot in its constructor (for example one placed in a
	/// scene), no new GameObject is created; only the return method is switched.
	/// </summary>
	private static T CreateAndReturn ()                       // Only called when no singleton has been
	{                                                                // created yet, so it creates the singleton manually, and
		                                                             // for convenience returns the created singleton.
		if ( null == aRoot<T>.mainRoot )                         // All other calls will use the method below this one
		{                                                                // and be obviously faster
			// AddComponent runs the constructor, which sets mainRoot too; the assignment here
			// stores the same instance.
			GameObject rootGameObject = new GameObject( "aRoot" );

			             aRoot<T>.mainRoot = rootGameObject.AddComponent<T>();
			rootGameObject.name              = aRoot<T>.mainRoot.Name;
		}

		// From here on main no longer checks for null, so a destroyed root is still returned.
		aRoot<T>.returnMethod = SimpleReturn;

		return ( T )mainRoot;                                    // Return a reference to the now-created singleton
	}                                                                // for convenience when creating

	private static T SimpleReturn ()                                 // Simply returns existing singleton. Used after singleton
	{                                                                // has been created. Kept static for speed.
		return ( T )mainRoot;
	}

	public static T main                                             // Static gateway to the internal return method. This structure
	{                                                                // allows for MonoBehaviours to have static dependency,
		get { return returnMethod(); }                           // but still enforce singleton pattern.
	}

	/// <summary>
	/// The GameObject is renamed to this value, so overriding it changes the object's name in the
	/// hierarchy.
	/// </summary>
	protected virtual string Name
	{
		get { return GetType().Name; }                           // Name of this root, prevents silly name mismatches
	}                                                                // in editors. Do not override unless you have to.
}
