// Stand-in for Unity's image effects: there is no renderer, so each is a plain behaviour that holds its settings.
using UnityEngine;

public class GlowEffect : MonoBehaviour
{
    public Color glowTint = new Color(1, 1, 1, 0);
}

public class GrayscaleEffect : MonoBehaviour { }

public class EdgeDetectEffectNormals : MonoBehaviour { }

public class Vignetting : MonoBehaviour { }

public class Fisheye : MonoBehaviour { }
