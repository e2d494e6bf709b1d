/*
 * Lists four skip modes for the scene loader: button, instant, instant-complete, any key.
 */
using UnityEngine;

namespace Belranix.SceneLoader
{
	public enum SceneSkipType {Button, Instant, InstantComplete, AnyKey}
}
