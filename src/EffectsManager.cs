/*
 * Spawns named particle effects through one shared instance, looking each name up in effects and
 * instancing the first match at the given position, optionally under a parent. Both CreateEffect
 * overloads return the new ParticleSystem, or null for an empty or unknown name. PlayParry pairs
 * the parry sound with a short pause through TimeManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectsManager : MonoBehaviour
{
    private static EffectsManager _Instance;
    public static EffectsManager Instance { get => _Instance; private set => _Instance = value; }

    public ParticleEffect[] effects = new ParticleEffect[0];
    public List<Trail> trails = new List<Trail>();

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple Players in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;

    }

    public ParticleSystem CreateEffect(string effectName, Vector3 pos, float zRot = 0, float scale = 1)
    {
        if (effectName == "")
        {
            return null;
        }

        foreach (ParticleEffect effect in effects)
        {
            if (effect.name == effectName)
            {
                // The rotation adds zRot to the prefab's own z angle, so zRot turns relative to
                // how the prefab is set up. For example, a prefab at 90 with zRot 45 gives 135.
                GameObject obj = Instantiate(effect.particle, pos, Quaternion.Euler(0, 0, effect.particle.gameObject.transform.localEulerAngles.z + zRot)).gameObject;
                // Scales x and y by scale and forces z to 1. For example, a prefab with scale 0.5
                // becomes 1 by 1 by 1 at scale 2.
                obj.transform.localScale = new Vector3(obj.transform.localScale.x * scale, obj.transform.localScale.y * scale, 1);
                return obj.GetComponent<ParticleSystem>();
            }
        }
        Debug.Log("No particle effect called " + effectName);
        return null;
    }

    public ParticleSystem CreateEffect(string effectName, Vector3 pos, Transform parent, float zRot = 0, float scale = 1)
    {
        if (effectName == "")
        {
            return null;
        }

        foreach (ParticleEffect effect in effects)
        {
            if (effect.name == effectName)
            {
                // Unlike the overload above, the rotation is zRot alone and ignores the prefab's
                // own z angle. pos is taken as a world position even though the object is
                // parented.
                GameObject obj = Instantiate(effect.particle, pos, Quaternion.Euler(0, 0, zRot), parent).gameObject;

                obj.transform.localScale = new Vector3(obj.transform.localScale.x * scale, obj.transform.localScale.y * scale, 1);
                return obj.GetComponent<ParticleSystem>();
            }
        }
        if (effectName != "")
        {
            Debug.Log("No particle effect called " + effectName);
        }
        return null;
    }


    public void PlayParry(float pauseTime)
    {
        // Played immediately rather than through the queue, so the sound does not wait for a later
        // AudioManager Update.
        AudioManager.Instance.PlaySoundImmediate("Parry");
        TimeManager.Instance.PauseForSeconds(pauseTime, 0.0001f);
    }


}

[System.Serializable]
public class ParticleEffect
{
    /// <summary>
    /// Lookup key, compared exactly by CreateEffect.
    /// </summary>
    public string name;
    public ParticleSystem particle;
}

[System.Serializable]
public class Trail
{
    public string name;
    public TrailRenderer prefab;

    public Trail(string name, TrailRenderer trailRenderer)
    {
        this.name = name;
        prefab = trailRenderer;
    }
}
