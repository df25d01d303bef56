/*
 * Lays skid-mark quads under a car each frame its CarCtrl or CopAI reports a skid, and turns a
 * child smoke particle system on and off to match. Update decides whether to draw. SkidMesh takes
 * an inactive object from SkidPooler.current, gives it a new four-vertex mesh and activates it.
 * The skidding flag and lastPos carry the last quad's trailing edge across frames, so each new
 * quad joins the one before it into a strip. Clearing skidding starts a new strip.
 */
using UnityEngine;


public class SkidmarkerCS : MonoBehaviour
{
    private bool skidding;
    public CarCtrl carCtrl;
    public CopAI copAI;
    private ParticleSystem smoke;
    [SerializeField] private bool disabled;

        //skidmarks
        private float markWidth = 0.2f;
        /// <summary>
        /// Trailing-edge corners of the last quad, with index 0 on the left and index 1 on the
        /// right, reused as the next quad's leading edge.
        /// </summary>
        private Vector3[] lastPos = new Vector3[2];
        private Vector2[] uvs = {
			Vector2.right,Vector2.zero,
			Vector2.up ,Vector2.one
		};

    private void Start()
    {
        if (GameManager.Instance)
        {
            var s = Instantiate(GameManager.Instance.skidSmokePrefab, transform.position, transform.rotation);
            s.parent = transform;
            smoke = s.gameObject.GetComponent<ParticleSystem>();
            // Smoke starts off, and Update turns it on only while a strip is being laid.
            smoke.enableEmission = false;
        }
    }

    void Update () 
		{
        if (disabled) {
            return;
        }

        if ((carCtrl && carCtrl.skid) || (copAI && copAI.skid))
        {
            SkidMesh();
        }
        else
        {
            skidding = false;
        }

        // smoke is only assigned in Start when GameManager.Instance exists.
        if (smoke) {
            smoke.enableEmission = skidding;
        }
    }

    public void DisableMe() {
        disabled = true;
    }

    public bool isSkidding()
    {
        return skidding;
    }

    void SkidMesh()
    {
        if (disabled || SkidPooler.current == null) {
            return;
        }

        var go = SkidPooler.current.GetPooledObject();

        if (go == null) {
            return;
        }

        var mesh = new Mesh();

        var verts = new Vector3[4];

        // Each of the two triangles is listed once in each winding order, so the quad is visible
        // from above and below.
        var tris = new []{0,1,2,0,2,3,0,3,2,0,2,1

        };

        var rotation = Quaternion.Euler(transform.eulerAngles);

        var rightOffset = new Vector3(markWidth, 0.02f, 0);
        var leftOffset = new Vector3(-markWidth, 0.02f, 0);
        var p = transform.position;

        // On the first skid frame the leading and trailing edges coincide, so the quad has zero
        // area and only seeds lastPos.
        if (!skidding)
        {
            verts[0] = p + rotation * rightOffset;
            verts[1] = p + rotation * leftOffset;
            verts[2] = p + rotation * leftOffset;
            verts[3] = p + rotation * rightOffset;
            lastPos[0] = verts[2];
            lastPos[1] = verts[3];
            skidding = true;
        }
        else
        {
            // The quad joins the previous edge only if the car moved less than ten mark widths (2
            // units with markWidth 0.2). A longer jump starts a detached quad instead of
            // stretching one across the gap.
            if ((p - lastPos[1]).magnitude < markWidth*10)
            {
                verts[0] = lastPos[1];
            }
            else
            {
                verts[0] = p + rotation * rightOffset;
            }
            if ((p - lastPos[0]).magnitude < markWidth * 10)
            {
                verts[1] = lastPos[0];
            }
            else
            {
                verts[1] = p + rotation * leftOffset;
            }
            verts[2] = p + rotation*leftOffset;
            verts[3] = p + rotation*rightOffset;
            lastPos[0] = verts[2];
            lastPos[1] = verts[3];
        }

        mesh.vertices = verts;
        mesh.triangles = tris;
        mesh.RecalculateNormals();
        mesh.uv = uvs;
        // Destroys the pooled object's previous mesh before swapping in the new one.
        var filter = go.GetComponent<MeshFilter>();
        Destroy(filter.mesh);
        filter.mesh = mesh;

        go.SetActive(true);
    }
}
