/*
 * Loads an effect resource by name, instantiates a copy and scales it uniformly. The scale is
 * applied to the object and to the size, speed, force and width values of its legacy emitters and
 * animators, particle systems and trail renderers. A single shared instance is reached through
 * Instance. UpdateScaler stores the object in targetObj, which the three private scaling steps
 * read, so they only work after it has been set.
 */
using UnityEngine;

class EffectScaler
{
    /// <summary>
    /// Set by UpdateScaler for the three scaling steps. It keeps pointing at the last object that
    /// was scaled.
    /// </summary>
    GameObject targetObj;

    public EffectScaler() { }

    static EffectScaler _install = null;

    public GameObject GetResEff(string[] effInfo)
    {
        // effInfo[0] is the resource name and effInfo[1] the scale. Index 1 is read only after the
        // resource has loaded.
        string resname = effInfo[0];

        if (resname == string.Empty || resname == "0")
            return null;

        GameObject targetParticlePS = (Game.ResourceManager.Instance.TryGetResObj(resname, null, null, true, true, ResMgr.Resource.UFResUseType.UF_Non_Gc_Obj) as GameObject);
        if (targetParticlePS == null)
            return null;

        // Works on a copy, so the loaded resource itself is never changed.
        targetParticlePS = UnityEngine.Object.Instantiate(targetParticlePS) as GameObject;

        float scale = 1f;
        if(effInfo[1] != string.Empty && effInfo[1] != "0")
            scale = float.Parse(effInfo[1]);

        UpdateScaler(targetParticlePS, scale);

        return targetParticlePS;
    }

    public void UpdateScaler(GameObject obj, float ratio = 1f)
    {
        // A ratio of 0 leaves the object untouched instead of shrinking it to nothing.
        if (obj == null || ratio == 1f || ratio == 0f)
            return;
        
        targetObj = obj;
        // localScale is set to the ratio, while the child values below are multiplied by it.
        // Scaling the same object twice by 2 gives localScale 2 but child sizes ×4.
        targetObj.transform.localScale = new Vector3(ratio, ratio, ratio);
        
        ScaleLegacySystems(ratio);
        ScaleShurikenSystems(ratio);
        ScaleTrailRenderers(ratio);
    }

    private void ScaleLegacySystems(float scaleFactor)
    {
        ParticleEmitter[] emitters = targetObj.transform.GetComponentsInChildren<ParticleEmitter>();
        ParticleAnimator[] animators = targetObj.transform.GetComponentsInChildren<ParticleAnimator>();

        foreach (ParticleEmitter emitter in emitters)
        {
            // scale all the emitter range values
            emitter.minSize *= scaleFactor;
            emitter.maxSize *= scaleFactor;
            emitter.worldVelocity *= scaleFactor;
            emitter.localVelocity *= scaleFactor;
            emitter.rndVelocity *= scaleFactor;
        }

        foreach (ParticleAnimator animator in animators)
        {
            // scale the force by the scaleFactor
            animator.force *= scaleFactor;
            animator.rndForce *= scaleFactor;
        }
    }

    private void ScaleShurikenSystems(float scaleFactor)
    {
        ParticleSystem[] systems = targetObj.transform.GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem system in systems)
        {
            system.startSpeed *= scaleFactor;
            system.startSize *= scaleFactor;
            system.gravityModifier *= scaleFactor;
        }
    }

    private void ScaleTrailRenderers(float scaleFactor)
    {
        TrailRenderer[] trails = targetObj.transform.GetComponentsInChildren<TrailRenderer>();
        foreach (TrailRenderer trail in trails)
        {
            trail.startWidth *= scaleFactor;
            trail.endWidth *= scaleFactor;
        }
    }

    public static EffectScaler Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new EffectScaler();
            }
            return _install;
        }
    }
}
