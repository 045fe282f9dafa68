/*
 * Pulls ILUParticle objects toward this object's position while they overlap a trigger sphere, and
 * can disable particles near the center or overwrite their life, colors and growth. Start finds or
 * adds the SphereCollider and makes it a trigger. FixedUpdate keeps the collider's radius in step
 * with the radius field. OnTriggerStay does the per-particle work on each physics step. The gizmo
 * methods outline the spheres in the editor.
 */
using UnityEngine;

[System.Serializable]
public class ILUMagnet : MonoBehaviour {
    // ############################################################################
    // EditorProperties()
    // ############################################################################	
    #region EditorProperties()
    //
    public float radius;
    //
    public float magnetism;
    //
    public float falloff;
    //
    public bool rotateByFlow;
    //
    public bool destroyParticles;
    public float destroyRadius;
    //
    public bool changeParticles;
    public float changeRadius;
    //
    public bool changeLife;
    public float life;
    //
    public bool changeColors;
    public Color[] colors;
    //
    public bool changeSizeGrow;
    public float sizeGrow;
    #endregion

    // ############################################################################
    // PrivateProperties()
    // ############################################################################	
    private Transform _transform;
    private SphereCollider _sphereCollider;

    /// <summary>
    /// These are default values. Unity replaces them with any serialized inspector values after
    /// construction.
    /// </summary>
    public ILUMagnet() {
        radius = 1.0f;
        magnetism = 10.0f;
        falloff = 1;
        destroyRadius = 0.1f;
        changeRadius = 0.5f;
        life = 2.0f;
        colors = new Color[] { Color.white };
    }

    public virtual void Start() {
        this._transform = this.transform;
        this._sphereCollider = this.GetComponent(typeof(SphereCollider)) as SphereCollider;
        if (this._sphereCollider == null) this._sphereCollider = this.gameObject.AddComponent(typeof(SphereCollider)) as SphereCollider;
        // As a trigger, the collider reports overlaps through OnTriggerStay instead of blocking
        // particles physically.
        this._sphereCollider.isTrigger = true;
        this._sphereCollider.radius = this.radius;
    }

    public virtual void FixedUpdate() {
        // Skips the radius sync until Start has cached or added the collider.
        if (this._sphereCollider == null) return;
        this._sphereCollider.radius = this.radius;
    }

    public virtual void OnTriggerStay(Collider collider) {
        ILUParticle particle = collider.gameObject.GetComponent(typeof(ILUParticle)) as ILUParticle;
        if (particle == null) return;
        // The offset points from the magnet to the particle and is not normalized, so the pull
        // added below grows with it. For example, an offset of (2,0,0), magnetism 10, strength 0.5
        // and a fixed step of 0.02 adds (-0.2,0,0) to the velocity.
        Vector3 direction = particle.position - this._transform.position;
        // Holds a 0..1 strength, not a distance: falloff minus the squared offset over the squared
        // radius. With falloff 1 and radius 2, a particle 1 unit away gets 1 - 1/4 = 0.75. It gets
        // 0 at the rim and 1 at the center.
        float distance = Mathf.Clamp01(falloff - (direction.sqrMagnitude / (this.radius * this.radius)));
        //
        particle.velocity = particle.velocity + (direction * (-this.magnetism * distance * Time.fixedDeltaTime));
        //
        if (this.rotateByFlow) {
            // All three spin axes get the same value: the angle between the two position vectors,
            // measured from the world origin, minus the particle's current roll, in degrees.
            float angle = Vector3.Angle(particle.position, this._transform.position) - particle.billboardRotation.eulerAngles.z;
            particle.angularVelocity = new Vector3(angle, angle, angle);
        }
        // A particle is disabled once its strength reaches 1 - destroyRadius. With falloff 1,
        // radius 1 and destroyRadius 0.1, that means within about 0.32 units of the center.
        if (this.destroyParticles && distance >= 1 - this.destroyRadius) particle.Disable();
        //
        if (!this.changeParticles) return;
        if (distance >= 1 - this.changeRadius) {
            if (this.changeLife) particle.maxLife = this.life;
            // Particles receive this component's own array, so they all share it.
            if (this.changeColors) particle.colors = this.colors;
            if (this.changeSizeGrow) particle.sizeGrow = this.sizeGrow;
        }
    }

    public virtual void OnDrawGizmosSelected() {
        if (this.destroyParticles) {
            Gizmos.color = new Color(1, 0, 0, 0.5f);
            Gizmos.DrawWireSphere(this.transform.position, this.destroyRadius * this.radius);
        }
        if (this.changeParticles) {
            Gizmos.color = new Color(0, 1, 0, 0.5f);
            Gizmos.DrawWireSphere(this.transform.position, this.changeRadius * this.radius);
        }
        Gizmos.color = new Color(0, 0, 1, 0.3f);
        Gizmos.DrawWireSphere(this.transform.position, this.radius);
    }

    /// <summary>
    /// A faint outline drawn even when the object is not selected.
    /// </summary>
    public virtual void OnDrawGizmos() {
        Gizmos.color = new Color(0, 0, 1, 0.1f);
        Gizmos.DrawWireSphere(this.transform.position, this.radius);
    }
}
