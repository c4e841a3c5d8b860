// Stand-ins for the bullet-effects package (Uni Bullet Hell) that the level-up screen uses: UbhItemManager and
// UbhShotCtrl keep what they were told to do (there is no particle renderer here).
using UnityEngine;

public class UbhItemManager : MonoBehaviour
{
	public class ParticleSetting
	{
		public enum Type
		{
			OnHapen
		}
	}

	public ParticleSetting.Type particleType { get; private set; }
	public int particleCount { get; private set; }
	public GameObject effect { get; private set; }
	public bool tweenersFinished { get; private set; }
	public float destroyParticlesAtZ { get; private set; }
	public Vector3 keptParticlePosition { get; private set; }

	public void SettingParticle(ParticleSetting.Type type, int minCount, int maxCount, Vector3 from, Vector3 to, GameObject effect)
	{
		particleType = type;
		particleCount = maxCount;
		this.effect = effect;
	}

	public void ItemFinishTweeners()
	{
		tweenersFinished = true;
	}

	public void DestroyParticles(float z)
	{
		destroyParticlesAtZ = z;
	}

	public void KeepParticleOnce(Vector3 position, int level)
	{
		keptParticlePosition = position;
	}
}

public class UbhShotCtrl : MonoBehaviour
{
	public int shots { get; private set; }

	public void Shot()
	{
		shots++;
	}
}
