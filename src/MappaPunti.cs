/// <summary>
/// Shows progress toward a finish point as a ten-slot bar of pipes in a TextMesh. Start measures
/// the player's starting distance to arrivo and splits it into ten equal units. Update remeasures
/// each frame, writes the bar for the band the distance falls in, and requests COLORA through
/// Invoke. Once the distance drops under 500 the bar is written full and stopcharging freezes it.
/// Without arrivo the text reads CHECK COURSE END instead.
/// </summary>
[System.Serializable]
public class MappaPunti : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player1;
    public UnityEngine.Transform arrivo;
    public float distanza;
    /// <summary>
    /// Player-to-arrivo distance captured once in Start; every band boundary is this value minus a
    /// multiple of unita, which is a tenth of it.
    /// </summary>
    public float distanzainiziale;
    public float unita;
    public UnityEngine.TextMesh this1;
    /// <summary>
    /// Set once the full bar is written; after that Update stops remeasuring, so the full bar
    /// stays.
    /// </summary>
    public bool stopcharging;
    public UnityEngine.Color color1;
    
    public virtual void Start()
    {
        if (this.arrivo != null)
        {
            this.distanzainiziale = UnityEngine.Vector3.Distance(this.player1.position, this.arrivo.position);
            // Example: a start distance of 5000 gives unita 500, so a new band begins every 500
            // units closer.
            this.unita = this.distanzainiziale / 10f;
        }
        // Update writes to this TextMesh in both the arrivo and no-arrivo paths, so it must sit on
        // this same object.
        this.this1 = this.GetComponent(typeof(UnityEngine.TextMesh)) as UnityEngine.TextMesh;
    }
    
    public virtual void Update()
    {
        if (this.arrivo != null)
        {
            if (!this.stopcharging)
            {
                this.distanza = UnityEngine.Vector3.Distance(this.player1.position, this.arrivo.position);
                // Band k shows k pipes when the distance is below start minus k units and at least
                // start minus k+1 units. With start 5000 and unita 500, a distance of 4200 lands
                // here as one pipe; from 4500 up to 5000 no band matches and the text is left as
                // it was.
                if (this.distanza < this.distanzainiziale - this.unita && this.distanza >= this.distanzainiziale - 2f * this.unita)
                {
                    this.this1.text = "[|         ]";
                    // The IsInvoking check keeps a second Invoke of COLORA from being queued while
                    // one is still pending.
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 2f * this.unita && this.distanza >= this.distanzainiziale - 3f * this.unita)
                {
                    this.this1.text = "[||        ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 3f * this.unita && this.distanza >= this.distanzainiziale - 4f * this.unita)
                {
                    this.this1.text = "[|||       ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 4f * this.unita && this.distanza >= this.distanzainiziale - 5f * this.unita)
                {
                    this.this1.text = "[||||      ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 5f * this.unita && this.distanza >= this.distanzainiziale - 6f * this.unita)
                {
                    this.this1.text = "[|||||     ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 6f * this.unita && this.distanza >= this.distanzainiziale - 7f * this.unita)
                {
                    this.this1.text = "[||||||    ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 7f * this.unita && this.distanza >= this.distanzainiziale - 8f * this.unita)
                {
                    this.this1.text = "[|||||||   ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 8f * this.unita && this.distanza >= this.distanzainiziale - 9f * this.unita)
                {
                    this.this1.text = "[||||||||  ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                if (this.distanza < this.distanzainiziale - 9f * this.unita && this.distanza >= this.distanzainiziale - 10f * this.unita)
                {
                    this.this1.text = "[||||||||| ]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                }
                // Tested last, so it overwrites any band text set earlier in the same frame; with
                // start 5000 the ninth band covers 0 to 500, and this branch takes over from it.
                if (this.distanza < 500f)
                {
                    this.this1.text = "[||||||||||]";
                    if (!this.IsInvoking("COLORA"))
                    {
                        this.Invoke("COLORA", 0f);
                    }
                    this.stopcharging = true;
                }
            }
        }
        else
        {
            this.this1.text = "CHECK COURSE END";
        }
    }
    
    /// <summary>
    /// Sets the TextMesh material colour to color1; the one-second wait afterwards changes nothing
    /// further.
    /// </summary>
    public virtual System.Collections.IEnumerator COLORA()
    {
        UnityEngine.MonoBehaviour.print("AAAAA");
        this.GetComponent(typeof(UnityEngine.TextMesh)).renderer.material.color = this.color1;
        yield return new UnityEngine.WaitForSeconds(1f);
    }
}
