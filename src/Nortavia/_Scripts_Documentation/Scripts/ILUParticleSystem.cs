/*
 * Emits and recycles a pool of ILUParticle children. Each LateUpdate caches the main camera
 * position, resizes the pool to average life times average emission, then walks the pool. Live
 * particles are re-oriented according to particleProjection. While emit is on, a free particle
 * gets a new position, velocity, rotation, colors, life and size, and is enabled. The particles
 * age, move and draw themselves; this component only sets them up and orients them.
 */
using UnityEngine;

[System.Serializable]
public class ILUParticleSystem : MonoBehaviour {
    // ############################################################################
    // EditorProperties()
    // ############################################################################	
    #region EditorProperties()
    public int particlesInScene;
    //
    public bool emit;
    //
    public float minSize;
    public float maxSize;
    public float minLife;
    public float maxLife;
    public int minEmission;
    public int maxEmission;
    //
    public Vector3 worldVelocity;
    public Vector3 localVelocity;
    public Vector3 rndVelocity;
    public Vector3 tangentVelocity;
    //
    public float angularVelocity;
    public float rndAngularVelocity;
    //
    public bool rndRotation;
    //
    public bool simulateInWorldSpace;
    //
    public bool oneShot;
    //
    public Color[] colors;
    //
    public float sizeGrow;
    public float maxParticleSize;
    public Material material;
    //
    public Vector2 particleStretch;
    //
    public bool castShadows;
    public bool receiveShadows;
    //
    public bool usePhysics;
    public int layerMask;

    /// <summary>
    /// Values for particleProjection, which stores a plain number. Any other number leaves rotation
    /// untouched.
    /// </summary>
    [System.Serializable]
    public enum PROJECTION { BILLBOARD, H_BILLBOARD, V_BILLBOARD, FREE_SPACE }
    #endregion

    // ############################################################################
    // PrivateProperties()
    // ############################################################################	
    private ILUParticle[] _particles;
    private Transform _transform;
    /// <summary>
    /// Last computed pool size. It starts at 0, so a first target of 0 never creates the array,
    /// which updateParticles tolerates.
    /// </summary>
    private uint _totalParticles;
    private string _ILUParticleName;
    private Vector3 _cameraPosition;
    public int particleProjection;
    /// <summary>
    /// Seconds since the last emission; reset to 0 each time a particle is emitted.
    /// </summary>
    private float _elapsedTime;

    public ILUParticleSystem() {
        this.emit = true;
        this.minSize = 1.0f;
        this.maxSize = 2.0f;
        this.minLife = 1.0f;
        this.maxLife = 2.0f;
        this.minEmission = 5;
        this.maxEmission = 10;
        //
        this.worldVelocity = Vector3.zero;
        this.localVelocity = Vector3.zero;
        this.rndVelocity = Vector3.zero;
        this.tangentVelocity = Vector3.zero;
        //
        this.simulateInWorldSpace = true;
        //
        this.colors = new Color[] {
            new Color(0, 0, 0, 0),
            new Color(1.0f, 1.0f, 1.0f, 1.0f),
            new Color(0, 0, 0, 0)
        };
        this.maxParticleSize = 1.0f;
        this.particleStretch = new Vector2(1.0f, 1.0f);
        //
        this._ILUParticleName = "ILUParticle";
    }

    public virtual void Start() {
        this._transform = this.transform;
    }

    public virtual void LateUpdate() {
        this._elapsedTime += Time.deltaTime;
        // Cached once per frame for the billboard modes. It keeps the previous value when there is
        // no main camera.
        if (Camera.main != null) this._cameraPosition = Camera.main.transform.position;
        // The pool is resized before the walk, so newly added slots can emit this same frame.
        this.resizeParticleArray();
        this.updateParticles();
    }

    protected virtual void resizeParticleArray() {
        float middleLife = (this.minLife + this.maxLife) / 2;
        float middleEmission = (this.minEmission + this.maxEmission) / 2f;
        // Target pool size at the average rate. Life 1..2 and emission 5..10 give round(1.5 * 7.5)
        // = round(11.25) = 11 particles.
        uint newSize = (uint)Mathf.Round(middleLife * middleEmission);
        // Don't resize if it's the same
        if (this._totalParticles == newSize) return;
        this._totalParticles = newSize;
        ILUParticle particle = null;
        uint i = 0;
        GameObject obj = null;
        // If there's particles, resize
        if (this._particles != null) {
            ILUParticle[] newParticles = new ILUParticle[newSize];
            uint oldLength = (uint)this._particles.Length;
            // If needs to add particles
            if (oldLength < newSize) {
                for (i = 0; i < oldLength; i++) newParticles[i] = this._particles[i];
                for (i = oldLength; i < newSize; i++) {
                    obj = new GameObject(this._ILUParticleName + i);
                    obj.transform.parent = this._transform;
                    particle = obj.AddComponent(typeof(ILUParticle)) as ILUParticle;
                    particle.enabled = false;
                    particle.material = this.material;
                    newParticles[i] = particle;
                }
                this._particles = newParticles;
            }
            // If needs to remove particles
            else {
                for (i = 0; i < oldLength; i++) {
                    if (i < newSize) newParticles[i] = this._particles[i];
                    else {
                        // Destroy all unused particles
                        particle = this._particles[i];
                        // Empty slots are skipped.
                        if (particle == null) continue;
                        // A live particle finishes its life and then destroys itself; an idle one
                        // is destroyed now. Either way it drops out of the new array.
                        if (particle.enabled) particle.autoDestroy = true;
                        else Destroy(particle.gameObject);
                    }
                }
                this._particles = newParticles;
            }
        }
        // If there's no particles, create array
        else {
            this._particles = new ILUParticle[newSize];
            for (i = 0; i < newSize; i++) {
                obj = new GameObject(this._ILUParticleName + i);
                obj.transform.parent = this._transform;
                particle = obj.AddComponent(typeof(ILUParticle)) as ILUParticle;
                particle.enabled = false;
                particle.material = this.material;
                this._particles[i] = particle;
            }
        }
        // Mirrors the pool length in the public count.
        this.particlesInScene = this._particles.Length;
    }

    protected virtual void updateParticles() {
        if (this._particles == null) return;
        if (this._particles.Length == 0) return;
        uint i;
        ILUParticle particle = null;
        uint length = (uint)this._particles.Length;
        float deltaTime = Time.deltaTime;
        for (i = 0; i < length; i++) {
            particle = this._particles[i];
            if (particle == null) continue;
            // Live particles are only re-oriented here; ILUParticle handles their movement.
            if (particle.enabled) this.rotateParticle(this.particleProjection, particle, deltaTime);
            else if (this.emit) {
                // Random.Range with ints excludes the maximum, so emission 5..10 waits between 1/9
                // and 1/5 s. Resetting the timer makes later free slots in this pass fail the
                // check, so at most one particle is emitted per frame. A draw of 0 gives an
                // infinite wait.
                if (this._elapsedTime >= (1.0f / Random.Range(this.minEmission, this.maxEmission))) this._elapsedTime = 0;
                else continue;
                particle.material = this.material;
                particle.castShadows = this.castShadows;
                particle.receiveShadows = this.receiveShadows;
                // In local mode particles are children of this transform, so zero is the emitter's
                // origin.
                if (this.simulateInWorldSpace) particle.position = this._transform.position;
                else particle.position = Vector3.zero;
                particle.simulateInWorldSpace = this.simulateInWorldSpace;
                float rndAngularVelocityValue;
                // -r + 2r*random gives a uniform value in [-r, r]. A zero range skips the random
                // draw, and each velocity axis below works the same way.
                if (this.rndAngularVelocity == 0) rndAngularVelocityValue = 0;
                else rndAngularVelocityValue = -this.rndAngularVelocity + this.rndAngularVelocity * (Random.value * 2.0f);
                float rndVx;
                if (this.rndVelocity.x == 0) rndVx = 0;
                else rndVx = -this.rndVelocity.x + this.rndVelocity.x * (Random.value * 2.0f);
                float rndVy;
                if (this.rndVelocity.y == 0) rndVy = 0;
                else rndVy = -this.rndVelocity.y + this.rndVelocity.y * (Random.value * 2.0f);
                float rndVz;
                if (this.rndVelocity.z == 0) rndVz = 0;
                else rndVz = -this.rndVelocity.z + this.rndVelocity.z * (Random.value * 2.0f);
                particle.worldVelocity = this.worldVelocity;
                particle.velocity = new Vector3(this.localVelocity.x + rndVx, this.localVelocity.y + rndVy, this.localVelocity.z + rndVz);
                // World mode turns the local velocity into world space. Local mode instead
                // converts worldVelocity into this transform's space, because the particle then
                // moves in local coordinates.
                if (this.simulateInWorldSpace) particle.velocity = this._transform.TransformDirection(particle.velocity);
                else particle.worldVelocity = this._transform.InverseTransformDirection(this.worldVelocity);
                particle.sizeGrow = this.sizeGrow;
                particle.maxParticleSize = this.maxParticleSize;
                if (this.rndRotation) particle.billboardRotation = Random.rotation;
                else particle.billboardRotation = Quaternion.identity;
                // The same value goes on all three axes; only FREE_SPACE reads x and y.
                particle.angularVelocity = new Vector3(this.angularVelocity + rndAngularVelocityValue, this.angularVelocity + rndAngularVelocityValue, this.angularVelocity + rndAngularVelocityValue);
                // Orients the particle from its new position before Enable.
                this.rotateParticle(this.particleProjection, particle, deltaTime);
                if (this.colors != null) particle.colors = this.colors;
                float life = Random.Range(this.minLife, this.maxLife);
                float size = Random.Range(this.minSize, this.maxSize);
                particle.maxLife = life;
                // Stretch scales width and height; z keeps the raw size.
                particle.scale = new Vector3(size * this.particleStretch.x, size * this.particleStretch.y, size);
                particle.usePhysics = this.usePhysics;
                particle.layerMask = this.layerMask;
                particle.Enable();
            }
        }
    }

    /// <summary>
    /// Sets particle.rotation according to the projection mode.
    /// </summary>
    protected virtual void rotateParticle(int projection, ILUParticle particle, float deltaTime) {
        Vector3 particleAngularVelocity = particle.angularVelocity;
        Vector3 angleVector;
        Vector3 dirEulers;
        Vector3 eulers;
        Vector3 newEulers;
        // BILLBOARD
        if (projection == (int)PROJECTION.BILLBOARD) {
            // The quad points along the camera-to-particle direction. Its roll is the spin stored
            // in billboardRotation, advanced by angularVelocity.z on each call.
            angleVector = particle.position - this._cameraPosition;
            dirEulers = Vector3.zero;
            eulers = particle.billboardRotation.eulerAngles;
            // LookRotation needs a non-zero vector. At the camera's own position the direction
            // angles stay zero.
            if (angleVector != Vector3.zero) dirEulers = Quaternion.LookRotation(angleVector).eulerAngles;
            particle.billboardRotation = Quaternion.Euler(0, 0, eulers.z + particleAngularVelocity.z * deltaTime);
            particle.rotation = Quaternion.Euler(dirEulers.x, dirEulers.y, dirEulers.z + particle.billboardRotation.eulerAngles.z);
        }
        // H_BILLBOARD
        else if (projection == (int)PROJECTION.H_BILLBOARD) {
            // Lies flat, 90 degrees about X, and spins about Y by angularVelocity.z, ignoring the
            // camera.
            particle.rotation = Quaternion.Euler(90, particle.rotation.eulerAngles.y + particleAngularVelocity.z * deltaTime, 0);
        }
        // V_BILLBOARD
        else if (projection == (int)PROJECTION.V_BILLBOARD) {
            angleVector = particle.position - this._cameraPosition;
            dirEulers = Vector3.zero;
            eulers = particle.billboardRotation.eulerAngles;
            if (angleVector != Vector3.zero) dirEulers = Quaternion.LookRotation(angleVector).eulerAngles;
            particle.billboardRotation = Quaternion.Euler(0, 0, eulers.z + particleAngularVelocity.z * deltaTime);
            // Like BILLBOARD but without pitch, so the quad only turns about the vertical axis
            // toward the camera.
            particle.rotation = Quaternion.Euler(0, dirEulers.y, dirEulers.z + particle.billboardRotation.eulerAngles.z);
        }
        // FREE_SPACE
        else if (projection == (int)PROJECTION.FREE_SPACE) {
            newEulers = particle.rotation.eulerAngles;
            // Integrates all three angular velocity axes in Euler degrees.
            particle.rotation = Quaternion.Euler(newEulers.x + particleAngularVelocity.x * deltaTime, newEulers.y + particleAngularVelocity.y * deltaTime, newEulers.z + particleAngularVelocity.z * deltaTime);
        }
    }
}
