/*
 * Lays out a chain of transforms as a rope: each part is turned to face the next, and the
 * renderer's normal and diffuse tiling is scaled by the distance between the end parts. Start
 * attaches auto-follow parts to their targets and can then hide the object until a SetPosition
 * call turns it back on. Update re-lays the rope only when a followed part has moved, and switches
 * itself off when there is nothing to track.
 */
using UnityEngine;

public class Rope : MonoBehaviour
{
    [SerializeField]
    private bool startOff = true;
    public bool refreshTileInUpdate;
    [SerializeField]
    private Renderer ropeMaterial;

    [SerializeField]
    private Rope.RopeAutoFollow[] autoFollow;
    [SerializeField]
    private Transform[] ropeParts;
    public bool autoTileMaterial = true;
    [SerializeField]
    private Vector2 bumpTile = Vector2.zero;
    [SerializeField]
    private Vector2 diffuseTile = Vector2.zero;
    private MaterialPropertyBlock propertyBlock;

    public void EditorRefresh()
    {
        this.Refresh();
    }

    private void Start()
    {
        if (this.autoFollow != null && this.autoFollow.ContainsItems())
        {
            for (int i = 0; i < this.autoFollow.Length; i++)
            {
                Rope.RopeAutoFollow ropeAutoFollow = this.autoFollow[i];
                if (ropeAutoFollow != null && !(ropeAutoFollow.followParent == null))
                {
                    this.SetPosition(ropeAutoFollow.index, ropeAutoFollow.followParent);
                }
            }
        }
        this.Refresh();
        if (this.startOff)
        {
            // Runs after the SetPosition calls above, which activate the object, so startOff still
            // leaves it hidden.
            base.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (!this.refreshTileInUpdate || this.autoFollow == null || this.autoFollow.Length == 0)
        {
            // Disabling the component stops Update until something re-enables it, so setting
            // refreshTileInUpdate later does nothing by itself.
            base.enabled = false;
            return;
        }
        bool moved = false;
        for (int i = 0; i < this.autoFollow.Length; i++)
        {
            Rope.RopeAutoFollow ropeAutoFollow = this.autoFollow[i];
            if (ropeAutoFollow != null)
            {
                // Unlike SetPosition, this indexes ropeParts directly, so each entry's index must
                // lie within it.
                Transform transform = this.ropeParts[ropeAutoFollow.index];
                // Once one part has moved, later entries skip the comparison but still record
                // their position, so every entry starts next frame from its current place.
                if (moved || transform.position != ropeAutoFollow.lastRefreshPosition)
                {
                    moved = true;
                    ropeAutoFollow.lastRefreshPosition = transform.position;
                }
            }
        }
        if (moved)
        {
            this.Refresh();
        }
    }

    public void SetPosition(int index, Vector3 position, bool localPosition = false)
    {
        // Activation happens before the index check, so even an out-of-range call makes the rope
        // visible.
        if (!base.gameObject.activeInHierarchy)
        {
            base.gameObject.SetActive(true);
        }
        if (index < 0 || index > this.ropeParts.Length - 1)
        {
            return;
        }
        if (!localPosition)
        {
            this.ropeParts[index].position = position;
        }
        else
        {
            this.ropeParts[index].localPosition = position;
        }
        this.Refresh();
    }

    public void SetPosition(int index, Transform transformToFollow)
    {
        if (index < 0 || index > this.ropeParts.Length - 1)
        {
            return;
        }
        // Parents the part to the target and moves it onto the target's world position, so it then
        // travels with the target.
        this.ropeParts[index].SetParent(transformToFollow);
        this.SetPosition(index, transformToFollow.position, false);
    }

    public void SetPosition(int index, Transform transformToFollow, Vector3 localPosition)
    {
        if (index < 0 || index > this.ropeParts.Length - 1)
        {
            return;
        }
        this.ropeParts[index].SetParentSafe(transformToFollow);
        this.SetPosition(index, localPosition, true);
    }

    /// <summary>
    /// Puts every part back under this object; SetParent keeps each part's world position.
    /// </summary>
    public void ResetParent()
    {
        for (int i = 0; i < this.ropeParts.Length; i++)
        {
            if (this.ropeParts[i].parent != base.transform)
            {
                this.ropeParts[i].SetParent(base.transform);
            }
        }
    }

    private void Refresh()
    {
        Quaternion rotation = Quaternion.identity;
        for (int i = 0; i < this.ropeParts.Length; i++)
        {
            Transform transform = this.ropeParts[i];
            if (!(transform == null))
            {
                // The last part has no successor, so it copies the previous part's rotation, or
                // identity when it is the only part.
                if (i == this.ropeParts.Length - 1)
                {
                    transform.rotation = rotation;
                }
                else
                {
                    transform.LookAt(this.ropeParts[i + 1]);
                    rotation = transform.rotation;
                }
            }
        }
        if (this.autoTileMaterial && this.ropeMaterial != null && this.ropeParts != null && this.ropeParts.Length != 0)
        {
            // Straight-line distance between the ends, not the sum of segments; bumpTile (1, 2)
            // with ends 3 units apart gives a normal-map scale of (1, 6) and zero offset.
            float length = Vector3.Distance(this.ropeParts[0].position, this.ropeParts[this.ropeParts.Length - 1].position);
            if (this.propertyBlock == null)
            {
                this.propertyBlock = new MaterialPropertyBlock();
            }
            // Reading the block first keeps other per-renderer properties, and the block leaves
            // the shared material unchanged.
            this.ropeMaterial.GetPropertyBlock(this.propertyBlock);
            this.propertyBlock.SetVector("_NormalMap_ST", new Vector4(this.bumpTile.x, this.bumpTile.y * length));
            this.propertyBlock.SetVector("_Diffuse_ST", new Vector4(this.diffuseTile.x, this.diffuseTile.y * length));
            this.ropeMaterial.SetPropertyBlock(this.propertyBlock);
        }
    }

    [System.Serializable]
    public class RopeAutoFollow
    {
        /// <summary>
        /// Index into ropeParts of the part that follows followParent.
        /// </summary>
        public int index;
        public Transform followParent;
        [HideInInspector]
        public Vector3 lastRefreshPosition;
    }
}
