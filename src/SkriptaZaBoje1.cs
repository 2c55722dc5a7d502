/*
 * Maps a rectangle given in pixels of a 1536×1024 image onto the attached mesh's texture
 * coordinates. Start converts the pixel offsets and sizes to the 0–1 range, builds the four
 * rectangle corners and assigns them as the mesh UVs, then removes this component.
 */
using UnityEngine;

public class SkriptaZaBoje1 : MonoBehaviour
{
    public float pocetnaX;
    public float pocetnaY;
    public float velicinaX;
    public float velicinaY;

    int velicinaslikeX = 1536;
    int velicinaslikeY = 1024;

    void Start()
    {
        // Dividing by the image size turns pixels into fractions, e.g. pocetnaX 768 becomes
        // 768/1536 = 0.5, and velicinaY 256 becomes 256/1024 = 0.25.
        pocetnaX = pocetnaX / velicinaslikeX;
        pocetnaY = pocetnaY / velicinaslikeY;

        velicinaX = velicinaX / velicinaslikeX;
        velicinaY = velicinaY / velicinaslikeY;

        Mesh mesh = new Mesh();
        MeshFilter meshFilter = new MeshFilter();
        meshFilter = (MeshFilter)gameObject.GetComponent("MeshFilter");
        mesh = meshFilter.mesh;

        Vector2 topLeft = new Vector2(pocetnaX, pocetnaY);
        Vector2 topRight = new Vector2(pocetnaX + velicinaX, pocetnaY);
        Vector2 bottomLeft = new Vector2(pocetnaX, pocetnaY + velicinaY);
        Vector2 bottomRight = new Vector2(pocetnaX + velicinaX, pocetnaY + velicinaY);

        // The corners are assigned in this fixed order, so the mesh vertices must be listed in the
        // same order for each corner to get its matching UV.
        mesh.uv = new Vector2[] { topLeft, topRight, bottomLeft, bottomRight };
        Destroy(this);
    }

    void Update()
    {

    }
}
