// Stand-ins for engine components and assets that the game only holds, switches or plays (there is no physics,
// audio or particle renderer here): Collider, ParticleSystem, AudioClip.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
	}

	public class AudioClip : Object
	{
	}
}
