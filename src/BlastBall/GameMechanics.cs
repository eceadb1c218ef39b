/*
 * An empty class with only a parameterless constructor.
 */
using UnityEngine;

namespace BlastBall {
public class GameMechanics {
	public GameMechanics() {
	}
}
}
