using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Draws an integer as a row of child sprite objects, one per character, taking each sprite from a
/// char lookup built in Awake. Setting Value formats the number, rebuilds the child array only when
/// the character count changes, and places each child by anchor and kerning. Start supplies a blank
/// sprite template if none is set and can draw the initial value.
/// </summary>
public class SpriteNumber : MonoBehaviour
{
    public GameObject showSprite;
    [SerializeField]
    private Sprite _0;
    [SerializeField]
    private Sprite _1;
    [SerializeField]
    private Sprite _2;
    [SerializeField]
    private Sprite _3;
    [SerializeField]
    private Sprite _4;
    [SerializeField]
    private Sprite _5;
    [SerializeField]
    private Sprite _6;
    [SerializeField]
    private Sprite _7;
    [SerializeField]
    private Sprite _8;
    [SerializeField]
    private Sprite _9;
    [SerializeField]
    private Sprite _comma;
    public Vector3 numberBasePos = new Vector3(0, 0, 0);
    public Anchor numberAnchor;
    public enum Anchor
    {
        Left,
        Center,
        Right,
    }
    public int orderInLayer;
    public int showValue;
    public float kerning = 0.35f;
    private float commmaKerning = 0.175f;
    public bool useComma = false;
    public bool isStartDisplay = false;
    GameObject[] numSpriteGird;
    Dictionary<char, Sprite> dicSprite;
    private void Awake()
    {
        // Keys are only the ten digits and the comma, so Value expects a non-negative number; a
        // minus sign has no entry.
        dicSprite = new Dictionary<char, Sprite>() { { '0', _0 }, { '1', _1 }, { '2', _2 }, { '3', _3 }, { '4', _4 }, 
                                                         { '5', _5 }, { '6', _6 }, { '7', _7 }, { '8', _8 }, { '9', _9 }, { ',', _comma } };
        commmaKerning = kerning / 2;
    }
    public int Value
    {
        set
        {
            showValue = value;
            string str;
            int commaCount = 0;
            if (useComma)
            {
                // N0 with the invariant culture groups thousands with commas and shows no
                // decimals: 1234567 becomes "1,234,567", nine characters.
                str = value.ToString("N0", CultureInfo.InvariantCulture);
            }
            else
            {
                str = value.ToString();
            }
            if (numSpriteGird == null)
            {
                numSpriteGird = new GameObject[str.Length];
            }
            else if (numSpriteGird.Length != str.Length)
            {
                for (int i = 0; i < numSpriteGird.Length; i++)
                {
                    Destroy(numSpriteGird[i]);
                }
                numSpriteGird = new GameObject[str.Length];
            }
            for (int i = 0; i < numSpriteGird.Length; i++)
            {
                if (useComma && str[i] == ',')
                {
                    commaCount++;
                }
                float basePos = numberBasePos.x;
                float additionPos;
                if (numberAnchor == Anchor.Left)
                {
                    additionPos = (i) * kerning;
                }
                else if (numberAnchor == Anchor.Center)
                {
                    // Center spreads the row evenly around the base: nine characters at kerning
                    // 0.35 get offsets from -1.4 up to 1.4.
                    additionPos = -((float)(numSpriteGird.Length - 1) / 2 - i) * kerning;
                }
                else
                {
                    // Right puts the last character at the base, so the first of nine sits at
                    // -2.8.
                    additionPos = -(float)(numSpriteGird.Length - 1 - i) * kerning;
                }
                // Unity's null check also catches destroyed objects, so a missing child is
                // recreated from showSprite.
                if (!numSpriteGird[i])
                {
                    numSpriteGird[i] = Instantiate(showSprite, transform.position + new Vector3(basePos + additionPos, numberBasePos.y, numberBasePos.z), transform.rotation) as GameObject;
                }
                numSpriteGird[i].GetComponent<SpriteRenderer>().sprite = dicSprite[str[i]];
                numSpriteGird[i].GetComponent<SpriteRenderer>().sortingOrder = orderInLayer;
                // Parenting first and then setting localPosition keeps the row relative to this
                // object, for reused children as well.
                numSpriteGird[i].transform.parent = transform;
                numSpriteGird[i].transform.localPosition = new Vector3(basePos + additionPos, numberBasePos.y, numberBasePos.z);
            }
        }
        get { return showValue; }
    }

    private GameObject numberBaseCreate()
    {
        GameObject numberBase = new GameObject();
        numberBase.AddComponent<SpriteRenderer>();
        return numberBase;
    }
    void Start()
    {
        if (showSprite == null)
        {
            showSprite = numberBaseCreate();
        }
        // Start runs after Awake, so the lookup already exists when the initial value is drawn.
        if (isStartDisplay)
        {
            Value = showValue;
        }
    }
}
