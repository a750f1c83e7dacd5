/*
 * Switches the effects on the player's held weapon on and off. The weapon is the first child of
 * the PlayerBones weapon socket. On that weapon, child 0 carries the trail components and child 1
 * carries a ParticleSystem. Each switch first checks that its target exists, so a missing
 * component, or a missing PlayerBones, makes the call do nothing.
 */
using UnityEngine;

public class SlashAnimation : MonoBehaviour {

    #region Variables
    GameObject _weapon;
    #endregion

    #region Unity Methods
    #endregion

    #region Public Methods

    /// <summary>
    /// The weapon is looked up once and cached. Unity's null check also treats a destroyed weapon
    /// as null, which triggers a fresh lookup. The lookup requires the socket to have at least one
    /// child.
    /// </summary>
    GameObject weapon
    {
        get
        {
            if (_weapon != null)
                return _weapon;
            _weapon = GetComponent<PlayerBones>().weaponSocket.GetChild(0).gameObject;
            return _weapon;
        }
    }


    #region Sword Trail
    /// <summary>
    /// This is true only when child 0 carries at least one Trail, SmokeTrail or SmoothTrail.
    /// </summary>
    bool haveTrail
    {
        get
        {
            if (GetComponent<PlayerBones>() == null)
            {
                return false;
            }
            if (weapon == null)
            {
                return false;
            }
            if ((weapon.transform.GetChild(0)).GetComponent<PigeonCoopToolkit.Effects.Trails.Trail>() == null &&
                (weapon.transform.GetChild(0)).GetComponent<PigeonCoopToolkit.Effects.Trails.SmokeTrail>() == null &&
                (weapon.transform.GetChild(0)).GetComponent<PigeonCoopToolkit.Effects.Trails.SmoothTrail>() == null)
                return false;

            return true;
        }
    }

    public void SwordTrailOn()
    {
        if(haveTrail)
        {
            // Each trail type may have several components on the same child, and all of them are
            // toggled. A type that is absent gives an empty array and is skipped.
            var trails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.Trail>();
            foreach(PigeonCoopToolkit.Effects.Trails.Trail trail in trails)
            {
                trail.Emit = true;
            }
            var smokeTrails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.SmokeTrail>();
            foreach (PigeonCoopToolkit.Effects.Trails.SmokeTrail smokeTrail in smokeTrails)
            {
                smokeTrail.Emit = true;
            }
            var smoothTrails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.SmoothTrail>();
            foreach (PigeonCoopToolkit.Effects.Trails.SmoothTrail smoothTrail in smoothTrails)
            {
                smoothTrail.Emit = true;
            }
        }
    }

    public void SwordTrailOff()
    {
        if (haveTrail)
        {
            var trails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.Trail>();
            foreach (PigeonCoopToolkit.Effects.Trails.Trail trail in trails)
            {
                trail.Emit = false;
            }
            var smokeTrails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.SmokeTrail>();
            foreach (PigeonCoopToolkit.Effects.Trails.SmokeTrail smokeTrail in smokeTrails)
            {
                smokeTrail.Emit = false;
            }
            var smoothTrails = (weapon.transform.GetChild(0)).GetComponents<PigeonCoopToolkit.Effects.Trails.SmoothTrail>();
            foreach (PigeonCoopToolkit.Effects.Trails.SmoothTrail smoothTrail in smoothTrails)
            {
                smoothTrail.Emit = false;
            }
        }
    }

    #endregion

    #region Weapon Particle

    /// <summary>
    /// This is true only when the weapon's second child carries a ParticleSystem. Any weapon
    /// reaching this check needs at least two children.
    /// </summary>
    bool haveParticleSystem
    {
        get
        {
            if (GetComponent<PlayerBones>() == null)
            {
                return false;
            }
            if (weapon == null)
            {
                return false;
            }
            if ((weapon.transform.GetChild(1)).GetComponent<ParticleSystem>() == null)
                return false;

            return true;
        }
    }

    public void ParticleSystemOn()
    {
        if (haveParticleSystem)
        {
            ParticleSystem particles = (weapon.transform.GetChild(1)).GetComponent<ParticleSystem>();
            // The emission module is a struct, but setting enabled on it still changes the
            // underlying particle system.
            var emission = particles.emission;
            emission.enabled = true;
        }
    }

    public void ParticleSystemOff()
    {
        if (haveParticleSystem)
        {
            ParticleSystem particles = (weapon.transform.GetChild(1)).GetComponent<ParticleSystem>();
            var emission = particles.emission;
            emission.enabled = false;
        }
    }


    #endregion
    #endregion

    #region Private Methods
    #endregion
}
