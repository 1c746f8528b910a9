/*
 * Spawns NumberOfNPC yellow "@" labels at the world origin in Start, choosing the text component
 * by SpawnType: 0 creates TextMeshPro objects, any other value creates legacy TextMesh objects
 * that use TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType;
        public Font TheFont;
        public int NumberOfNPC = 12;


        void Awake()
        {
        }


        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // SpawnType is read on every pass but never changes inside the loop, so all
                // objects in one run are of the same kind.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro text_mesh = go.AddComponent<TextMeshPro>();
                    text_mesh.alignment = TextAlignmentOptions.Center;
                    text_mesh.fontSize = 96;
                    text_mesh.text = "@";
                    text_mesh.color = new Color32(255, 255, 0, 255);

                }
                else
                {
                    var go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh text_mesh = go.AddComponent<TextMesh>();
                    // The legacy TextMesh draws through its renderer, so the font's material is
                    // set there as well as the font itself; TheFont must be assigned whenever
                    // SpawnType is not 0.
                    text_mesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    text_mesh.font = TheFont;
                    text_mesh.anchor = TextAnchor.MiddleCenter;
                    text_mesh.fontSize = 96;
                    text_mesh.color = new Color32(255, 255, 0, 255);
                    text_mesh.text = "@";

                }
            }
        }


    }
}
