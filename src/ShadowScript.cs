/*
 * Keeps a shadow sprite at its starting height under refLeg. Start records the x and z offset from
 * the leg, and Update keeps that offset every frame. The colour fades as the leg rises, using the
 * ratio of the starting height gap to the current gap.
 */
using UnityEngine;

public class ShadowScript : MonoBehaviour
{

    public Transform refLeg;
    private float Ypos;
    private float xOffset;
    private float zOffset;
    private SpriteRenderer rend;
    private Vector3 startScale;
    private Color initColor;
    private float initYDistance;
    
    void Start ()
    {
        Ypos = transform.position.y;
        xOffset = transform.position.x - refLeg.position.x;
        zOffset = transform.position.z - refLeg.position.z;

        rend = GetComponent<SpriteRenderer>();
        startScale = transform.localScale;

        initYDistance = Mathf.Abs(transform.position.y - refLeg.position.y);
        initColor = rend.color;
	}

    void Update()
    {
        transform.position = new Vector3(refLeg.position.x + xOffset, Ypos, refLeg.position.z + zOffset);

        // Multiplying the Color scales every channel, including alpha. For example, a starting gap
        // of 1 and a current gap of 2 give 0.5 + 0.2 = 0.7. A current gap of 0 gives infinity,
        // which clamps to full colour.
        rend.color = initColor * Mathf.Clamp01((initYDistance / Mathf.Abs(transform.position.y - refLeg.position.y)) + 0.2f);
    }
}
