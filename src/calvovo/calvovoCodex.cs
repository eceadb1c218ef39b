using UnityEngine;

namespace calvovo
{
	/// <summary>
	/// A class used to encrypt/decrypt input, returning an id that can be output
	/// to the user, and be then entered back by the user later to regain whatever
	/// persists with this id. Note that this is just for ids, since clicking through
	/// several menus for a complicated state can be annoying to a user, and abet
	/// to automation(using cross-references, tables, etc
	/// </summary>
	public class Encrypt
	{
		public static int key = 8192;

		// Main encryption method, this should
		// generate a "numeric"(not always only numbers) id from an
		// index. The second parameter should be a (general) number 
		// relative to what the index represents in terms of maximal value.
		// this is how we avoid telling the world your true maximums.
		public static long Index( int index, int maxIndex )
		{
			// Both directions must scale maxIndex the same way. Example: 100 becomes 150 and is
			// rounded up to 192, the next multiple of 64.
			maxIndex += maxIndex / 2;                      // Make sure value won't be too close
			int sub = maxIndex % 64;              // Make sure all comes out to be even
			if ( sub != 0 )                                   // Meaning it's not even
			{
				maxIndex += 64 - sub;             // Round it up with this simple formula
			}
			int e;
			// Must always be a number <29 between
			// the beginning of a table paragraph and maxIndex/8 (pl a 29 slope)

			if ( index + index / 2 > maxIndex / 8 )        // Can't have any random number for small items
			{
				// e is random in [1, 29), and large indexes raise its lower bound. Each call can
				// give a different code for the same index.
				e = new System.Random().Next( 1 + ( index + index / 2 - maxIndex / 8 ) / ( maxIndex / 32 ), 29 );
			}
			else
			{
				e = new System.Random().Next( 1, 29 );
			}

			long evenpoint = maxIndex / 8 + maxIndex / 32 * e;

			long formulaFirst = ( evenpoint * evenpoint ) / 2;                              // Pl a quadratic formula with slope ...
			long formula      = formulaFirst + ( ( index % 2 == 0 ) ? -1 : 1 ) * index * index; // ... defined by table definition

			// The low 6 bits hold e*2+1. Since e is below 29 this is at most 57 and always odd, so
			// Decrypt can get e back with index % 64.
			return formula * 64                                              // guarantees even numbers do not jumble
			+ e * 2 + 1;                                        // Tagging; the result is always odd
		}

		public static long Id( long id )
		{
			return 0;
		}
	}

	public class Decrypt
	{
		// Main decryption method
		public static int Index( long index, int maxIndex )
		{
			maxIndex += maxIndex / 2;                      // Make sure value won't be too close
			int sub = maxIndex % 64;              // Make sure all comes out to be even
			if ( sub != 0 )                                   // Meaning it's not even
			{
				maxIndex += 64 - sub;             // Round it up with this simple formula
			}

			// Reverses the tag: (code % 64 - 1) / 2 gives e. The quadratic part is then removed,
			// and a square root gives back the index.
			int e = ( int )( index % 64 - 1 ) / 2;
			long evenpoint = maxIndex / 8 + maxIndex / 32 * e;

			long remaining = index / 64 - ( evenpoint * evenpoint ) / 2;
			// The sign is dropped before the square root, which covers the even-index case where
			// the index squared was subtracted. The cast to int truncates the result.
			return ( int )System.Math.Sqrt( ( remaining > 0 ? 1 : -1 ) * remaining );
		}

		public static long Id( long id )
		{
			return 0;
		}
	}

	/// <summary>
	/// Standardized algorithm for printing messages to console.
	/// Not vital, but keeps everything in check.
	/// </summary>
	public class Log
	{
		public static void Message(string message)
		{
			Debug.Log(message);
		}

		public static void Warning(string message)
		{
			Debug.LogWarning(message);
		}

		public static void Error(string message)
		{
			Debug.LogError(message);
		}
	}
}
