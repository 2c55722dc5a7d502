/*
 * Maps a mesh onto one rectangle of a texture atlas split into Tiles by Tiles cells, writing its
 * UVs once at start and then removing this component.
 */
using UnityEngine;

public class Atlas : MonoBehaviour {

    public int red;
    public int kolona;
    public int duzina = 1;
    public int visina = 1;
    public float Tiles = 8;
    private Vector2 uvv1;
    private Vector2 uvv2;
    private Vector2 uvv3;
    private Vector2 uvv4;

    // Use this for initialization
    void Start(){
        // Cell units are scaled by 1/Tiles; with Tiles 8, kolona 2 and duzina 1, x spans 0.25 to
        // 0.375.
        uvv1.x = (kolona) * (1.0f / Tiles);
        uvv1.y = (red) * (1.0f / Tiles);        

        uvv2.x = (kolona + duzina) * (1.0f / Tiles);
        uvv2.y = red * (1.0f / Tiles);

        uvv3.x = (kolona + duzina) * (1.0f / Tiles);
        uvv3.y = (red + visina) * (1.0f / Tiles);

        uvv4.x = kolona * (1.0f / Tiles);
        uvv4.y = (red + visina) * (1.0f / Tiles);

        MeshFilter meshFilter = (MeshFilter)gameObject.GetComponent("MeshFilter");
        Mesh mesh = meshFilter.mesh;

        mesh.uv = new[] {uvv1, uvv2, uvv4, uvv3};
        Destroy(this);
    }
}
