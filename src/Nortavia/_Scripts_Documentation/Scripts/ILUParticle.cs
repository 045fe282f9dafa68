/*
 * A single quad particle that owns its own mesh and moves, grows, changes color over its life and
 * ages out by itself. Start finds or adds a MeshFilter, MeshRenderer, Rigidbody and
 * SphereCollider, builds the quad, and leaves the renderer and collider off. Each LateUpdate
 * advances age, position (when usePhysics is off), scale, color and UVs, and rewrites mesh data
 * only when an input changed. With usePhysics on, FixedUpdate moves the particle instead and
 * applies the collider and kinematic settings. Enable and Disable let an owner reuse the object as
 * a pooled slot.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ILUParticle : MonoBehaviour {
    // ############################################################################
    // EditorProperties()
    // ############################################################################	
    #region EditorProperties()
    public bool autoDestroy;
    public float age;
    public float maxLife;

    public Vector3 position;
    public Quaternion rotation;
    public Vector3 scale;
    public Vector3 angularVelocity;
    public Quaternion billboardRotation;
    //
    public Vector3 worldVelocity;
    public Vector3 velocity;
    public bool simulateInWorldSpace;
    //
    public Vector3 UVW;
    public Color[] colors;
    public Material material;
    //
    public float sizeGrow;
    public float minParticleSize;
    public float maxParticleSize;
    //
    public bool castShadows;
    public bool receiveShadows;
    //
    public bool usePhysics;
    public int layerMask;
    #endregion

    // ############################################################################
    // PrivateProperties()
    // ############################################################################	
    private Transform _transform;
    private MeshFilter _meshFilter;
    private MeshRenderer _meshRenderer;
    private Mesh _mesh;
    private Rigidbody _rigidbody;
    private SphereCollider _sphereCollider;
    /// <summary>
    /// Set by a collision or trigger hit while physics is on. FixedUpdate then writes a world
    /// position even in local mode. Enable and Disable clear it.
    /// </summary>
    private bool _collided;
    //
    private Vector3 _lastUVW;
    /// <summary>
    /// LateUpdate compares against this last pushed scale, and the UVW and material values beside
    /// it, so it only rewrites data that changed.
    /// </summary>
    private Vector3 _lastScale;
    private int _lastMaterial;
    /// <summary>
    /// Quad corners sit at plus or minus scale times this factor, so a scale of 1 gives a 1x1 quad.
    /// The collider radius uses the same factor.
    /// </summary>
    private float _scaleFactor;
    /// <summary>
    /// Pending collider and kinematic states, set by Enable and applied in the next FixedUpdate.
    /// </summary>
    private bool _sphereColliderEnabled;
    private bool _rigidbodyIsKinematic;

    public ILUParticle() {
        this.maxLife = 3.0f;
        // Initial state
        this.position = Vector3.zero;
        this.rotation = Quaternion.identity;
        this.scale = new Vector3(1.0f, 1.0f, 1.0f);
        this.angularVelocity = Vector3.zero;
        this.billboardRotation = Quaternion.identity;
        //
        this.worldVelocity = Vector3.zero;
        this.velocity = Vector3.zero;
        this.simulateInWorldSpace = true;
        //
        this.UVW = new Vector3(0, 0, 1);
        //
        this.minParticleSize = 0.01f;
        this.maxParticleSize = 1.0f;
        //
        this._scaleFactor = 0.5f;
        //
        this._rigidbodyIsKinematic = true;
    }

    public virtual void Start() {
        this._transform = this.gameObject.transform;
        this._meshFilter = this.GetComponent(typeof(MeshFilter)) as MeshFilter;
        this._meshRenderer = this.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
        this._rigidbody = this.GetComponent(typeof(Rigidbody)) as Rigidbody;
        this._sphereCollider = this.GetComponent(typeof(SphereCollider)) as SphereCollider;
        if (this._meshFilter == null) this._meshFilter = this.gameObject.AddComponent(typeof(MeshFilter)) as MeshFilter;
        if (this._meshRenderer == null) this._meshRenderer = this.gameObject.AddComponent(typeof(MeshRenderer)) as MeshRenderer;
        // Clears whatever mesh the filter already holds before a fresh quad is assigned below.
        if (this._meshFilter.mesh != null) this._meshFilter.mesh.Clear();
        if (this._rigidbody == null) this._rigidbody = this.gameObject.AddComponent(typeof(Rigidbody)) as Rigidbody;
        if (this._sphereCollider == null) this._sphereCollider = this.gameObject.AddComponent(typeof(SphereCollider)) as SphereCollider;
        if (this._mesh != null) this._mesh.Clear();
        //
        if (this.material != null) {
            this._meshRenderer.sharedMaterial = this.material;
            this._lastMaterial = this.material.GetInstanceID();
        }
        //
        this._rigidbody.isKinematic = true;
        // The renderer stays hidden until LateUpdate finds a non-null color array, and the
        // collider stays off until Enable turns it on with physics.
        this._meshRenderer.enabled = false;
        this._sphereCollider.enabled = false;
        //
        this._mesh = this.createMesh();
        this._meshFilter.mesh = this._mesh;
    }

    public virtual void LateUpdate() {
        float dt = Time.deltaTime;
        this.age += dt;
        // At end of life the particle is only disabled, so an owner can re-emit it. With
        // autoDestroy set, the GameObject is destroyed instead; ILUParticleSystem sets autoDestroy
        // on particles it drops from its pool.
        if (this.age >= this.maxLife) {
            if (this.autoDestroy) Destroy(this.gameObject);
            else this.Disable();
            return;
        }
        // Life fraction in 0..1, used below to pick the color.
        float lerp = Mathf.Clamp01(this.age / this.maxLife);
        if (!this.usePhysics) {
            // Update position
            this.position += (this.worldVelocity + this.velocity) * dt;
            // In local mode the position is relative to the parent, so the particle follows a
            // moving emitter.
            if (this.simulateInWorldSpace) this._transform.position = this.position;
            else this._transform.localPosition = this.position;
        }
        // Update scale
        this.scale *= 1.0f + (this.sizeGrow * dt * 0.5f);
        // The line above multiplies scale by 1 + sizeGrow*dt/2 each frame; sizeGrow 2 at dt 0.02
        // gives 1.02. Each axis is then clamped between the minimum and maximum particle size.
        this.scale.x = Mathf.Clamp(this.scale.x, this.minParticleSize, this.maxParticleSize);
        this.scale.y = Mathf.Clamp(this.scale.y, this.minParticleSize, this.maxParticleSize);
        this.scale.z = Mathf.Clamp(this.scale.z, this.minParticleSize, this.maxParticleSize);
        // Update rotation
        this._transform.rotation = this.rotation;
        // The mesh steps below need the quad that Start builds.
        if (this._mesh == null || this._meshFilter == null) return;
        // Update mesh scale
        if (this._lastScale != this.scale) {
            this._lastScale = this.scale;
            // Corners run top-right, bottom-right, top-left, bottom-left. The triangle list built
            // in createMesh depends on this order.
            this._mesh.vertices = new Vector3[] {
                new Vector3(this.scale.x * this._scaleFactor, this.scale.y * this._scaleFactor, 0),
                new Vector3(this.scale.x * this._scaleFactor, -this.scale.y * this._scaleFactor, 0),
                new Vector3(-this.scale.x * this._scaleFactor, this.scale.y * this._scaleFactor, 0),
                new Vector3(-this.scale.x * this._scaleFactor, -this.scale.y * this._scaleFactor, 0)
            };
            this._meshFilter.sharedMesh = this._mesh;
        }
        // Update mesh colors
        if (this.colors != null) {
            if (this.colors.Length > 0) {
                Color color0 = Color.white;
                // From Particle
                if (this.colors.Length == 1) color0 = this.colors[0];
                else {
                    // Picks the two colors on either side of the life fraction and blends them.
                    // With three colors, max is 2. At lerp 0.75, max*lerp = 1.5, so l1 = 1, l2 =
                    // 2, and the weight is (0.75 - 0.5) * 2 = 0.5, halfway from colors[1] to
                    // colors[2].
                    float max = this.colors.Length - 1;
                    float l1 = Mathf.Clamp(Mathf.Floor(max * lerp), 0, max);
                    float l2 = Mathf.Clamp(Mathf.Ceil(max * lerp), 0, max);
                    Color t1 = this.colors[(int)l1];
                    Color t2 = this.colors[(int)l2];
                    color0 = Color.Lerp(t1, t2, ((-(l1 / max)) + lerp) * max);
                }
                this._mesh.colors = new Color[] { color0, color0, color0, color0 };
                this._meshFilter.sharedMesh = this._mesh;
            }
            // Turn the renderer ON
            if (this._meshRenderer != null) this._meshRenderer.enabled = true;
        }
        // Update mesh UVWs
        if (this._lastUVW != this.UVW) {
            this._lastUVW = this.UVW;
            // UVW.z scales the unit texture square and x, y offset it. (0,0,1) gives the whole
            // texture; (0.5,0,0.5) gives u 0.5..1 and v 0..0.5.
            this._mesh.uv = new Vector2[] {
                new Vector2(0 * this.UVW.z + this.UVW.x, 1f * this.UVW.z + this.UVW.y),
                new Vector2(0 * this.UVW.z + this.UVW.x, 0 * this.UVW.z + this.UVW.y),
                new Vector2(1.0f * this.UVW.z + this.UVW.x, 1.0f * this.UVW.z + this.UVW.y),
                new Vector2(1.0f * this.UVW.z + this.UVW.x, 0 * this.UVW.z + this.UVW.y)
            };
            this._meshFilter.sharedMesh = this._mesh;
        }
        // Update material
        if (this.material != null) {
            // Compares instance IDs, so the renderer's material is swapped only when a different
            // material object is assigned.
            int iid = this.material.GetInstanceID();
            if (this._lastMaterial != iid) {
                this._meshRenderer.sharedMaterial = this.material;
                this._lastMaterial = iid;
            }
        }
    }

    /// <summary>
    /// In physics mode the particle moves on the fixed step instead of in LateUpdate, and picks up
    /// the pending collider and kinematic states.
    /// </summary>
    public virtual void FixedUpdate() {
        if (!this.usePhysics) return;
        float dt = Time.fixedDeltaTime;
        this.position += (this.worldVelocity + this.velocity) * dt;
        if (!this._collided) {
            if (this.simulateInWorldSpace) this._transform.position = this.position;
            else this._transform.localPosition = this.position;
        }
        else this._transform.position = this.position;
        if (this._sphereCollider != null) {
            this._sphereCollider.enabled = this._sphereColliderEnabled;
            // The collider radius follows the larger half-extent of the quad.
            this._sphereCollider.radius = Mathf.Max(this.scale.x * this._scaleFactor, this.scale.y * this._scaleFactor);
        }
        if (this._rigidbody != null) this._rigidbody.isKinematic = this._rigidbodyIsKinematic;
    }

    /// <summary>
    /// Only records the hit; velocity is left unchanged.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision) {
        if (!this.usePhysics) return;
        if (this._rigidbody == null) return;
        this._collided = true;
    }

    public virtual void OnTriggerEnter(Collider collider) {
        if (!this.usePhysics) return;
        if (this._rigidbody == null) return;
        this._collided = true;
    }

    /// <summary>
    /// Readies a pooled particle for a new life. It reactivates the object, resets age and
    /// collision state, and applies the layer and shadow settings. ILUParticleSystem sets position,
    /// velocity, life and scale before calling this.
    /// </summary>
    public virtual void Enable() {
        this.gameObject.active = true;
        this._collided = false;
        this.age = 0;
        this.gameObject.layer = this.layerMask;
        if (this._meshRenderer != null) {
            this._meshRenderer.castShadows = this.castShadows;
            this._meshRenderer.receiveShadows = this.receiveShadows;
        }
        if (this.usePhysics) {
            if (this._sphereCollider != null) this._sphereCollider.enabled = true;
            if (this._rigidbody != null) {
                this._rigidbody.isKinematic = true;
                this._rigidbody.freezeRotation = true;
            }
            this._sphereColliderEnabled = true;
            this._rigidbodyIsKinematic = true;
        }
        this.enabled = true;
    }

    /// <summary>
    /// Hides and deactivates the particle and stops its updates. Age is kept until Enable resets
    /// it.
    /// </summary>
    public virtual void Disable() {
        if (this._meshRenderer != null) this._meshRenderer.enabled = false;
        if (this._sphereCollider != null) this._sphereCollider.enabled = false;
        this._collided = false;
        this.enabled = false;
        this.gameObject.active = false;
    }

    /// <summary>
    /// Builds the quad: corners in the same order LateUpdate uses, full-texture UVs, two triangles
    /// (0,1,2 and 2,1,3), +Z normals, and every vertex colored with the first color or white.
    /// </summary>
    protected virtual Mesh createMesh() {
        Color color0 = Color.white;
        if (this.colors != null && this.colors.Length != 0) color0 = this.colors[0];
        Mesh mesh = new Mesh();
        mesh.vertices = new Vector3[] {
            new Vector3(this.scale.x * this._scaleFactor, this.scale.y * this._scaleFactor, 0),
            new Vector3(this.scale.x * this._scaleFactor, -this.scale.y * this._scaleFactor, 0),
            new Vector3(-this.scale.x * this._scaleFactor, this.scale.y * this._scaleFactor, 0),
            new Vector3(-this.scale.x * this._scaleFactor, -this.scale.y * this._scaleFactor, 0)
        };
        mesh.uv = new Vector2[] {
            new Vector2(0, 1f),
            new Vector2(0, 0),
            new Vector2(1.0f, 1.0f),
            new Vector2(1.0f, 0)
        };
        mesh.triangles = new int[] {
            0,
            1,
            2,
            2,
            1,
            3
        };
        mesh.normals = new Vector3[] {
            Vector3.forward,
            Vector3.forward,
            Vector3.forward,
            Vector3.forward
        };
        mesh.colors = new Color[] {
            color0,
            color0,
            color0,
            color0
        };
        return mesh;
    }
}
