namespace Rage;

/// <summary>
/// Represents the result of a world probe test.
/// </summary>
public struct HitResult
{
    /// <summary>
    /// Create a new result instance.
    /// 
    /// This constructor is used by various hit test functions,
    /// and is not called directly.
    /// </summary>
    internal HitResult(bool hit, Vector3 position, Vector3 normal, uint result, uint entityHandle)
    {
        // The entity is not resolved here. hitEntity starts null and is looked up on first access
        // to HitEntity from the stored handle.
        this.hit = hit;
        this.hitPosition = position;
        this.hitNormal = normal;
        this.result = result;
        // description is always null from this constructor.
        this.description = null;
        this.entityHandle = entityHandle;
        this.hitEntity = null;
    }

    /// <summary>
    /// Whether the world probe hit something.
    /// </summary>
    public bool Hit
    {
        get { return this.hit; }
        private set { this.hit = value; }
    }
    /// <summary>
    /// The hit position of the world probe test.
    /// </summary>
    public Vector3 HitPosition
    {
        get { return this.hitPosition; }
        private set { this.hitPosition = value; }
    }
    /// <summary>
    /// The hit normal of the world probe test.
    /// </summary>
    public Vector3 HitNormal
    {
        get { return this.hitNormal; }
        private set { this.hitNormal = value; }
    }

    /// <summary>
    /// Returns the hit entity, or <c>null</c> if nothing was hit, or if the hit entity is not an entity type that
    /// is supported.
    /// </summary>
    public Entity HitEntity
    {
        get
        {
            // A lookup is attempted only while no entity is cached. A handle of 0, an invalid
            // handle, or an unmatched type leaves it null, so later reads retry.
            if (hitEntity == null)
            {
                // Any exception during the lookup is swallowed, and the getter then returns null
                // instead of throwing.
                try
                {
                    hitEntity = World.GetEntityByHandle<Entity>(entityHandle);
                }
                catch
                {
                }
            }
            return hitEntity;
        }
    }

    /// <summary>
    /// The raw handle stays available internally even when HitEntity cannot map it to a supported
    /// type.
    /// </summary>
    internal uint EntityHandle
    {
        get
        {
            return this.entityHandle;
        }
        private set
        {
            this.entityHandle = value;
        }
    }

    private static System.Collections.Generic.Dictionary<uint, int> _control_entity_map;
    private bool hit;
    private Vector3 hitPosition;
    private Vector3 hitNormal;
    private uint result;
    private string description;
    private uint entityHandle;
    private Rage.Entity hitEntity;
}
