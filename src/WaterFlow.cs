using UnityEngine;




    // This script scrolls a tiled texture, for example water. Just attach this
    // script to your game object, where the material component have the tiled texture

    public class WaterFlow : MonoBehaviour
    {
        public float m_SpeedU = 0.1f;
        public float m_SpeedV = -0.1f;

        void Update()
        {
            // Offset grows with Time.time, so speed is in texture units per second; the texture
            // must tile to wrap.
            float u = Time.time * m_SpeedU;
            float v = Time.time * m_SpeedV;

            if (GetComponent<Renderer>())
            {
                // Accessing .material creates a per-renderer material instance.
                GetComponent<Renderer>().material.mainTextureOffset = new Vector2(u, v);
            }
        }
    }
