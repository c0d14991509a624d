/*
 * Lays out a vertical zigzag level map: one button per level prefab, each one DistanceY lower than
 * the last at a random x, joined to its predecessor by a stretched, rotated link image.
 * CreateLevel sizes the scroll content, then for each level RePositionLevel places the button and
 * advances StartPosLevel; from the second level on, CreateLinkLevel sizes and tilts a link and
 * RePostionLink centres it between the pair. Both start positions are moved as cursors, so calling
 * CreateLevel again would carry on below the earlier layout rather than restarting it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LinkButtonLevel : MonoBehaviour {

    public GameObject btnLevelPref;
    public Transform parentLevel;
    public Vector3 StartPosLevel = Vector3.zero;
    private int numLevel;

    private Vector3 StartPosLinkLevel;
    public GameObject linkLevelPref;
    public Transform linkLevelParent;
    public float DistanceY;
    public RectTransform listLevelR;
    private GameObject[] ListLevel;
    private GameObject[] ListLinkLevel;

    void Start() {
        numLevel = GameManager.Instance.levelPrf.Length;
        ListLevel = new GameObject[numLevel];
        // One link fewer than levels; a level count of 0 gives a negative array size, which
        // throws.
        ListLinkLevel = new GameObject[numLevel - 1];
        // The link cursor starts half a row above the first level, so after its first step down it
        // sits midway between levels 0 and 1.
        StartPosLinkLevel = new Vector3(StartPosLevel.x, StartPosLevel.y + DistanceY / 2, StartPosLevel.z);
        CreateLevel();
    }

    /// <summary>
    /// Create Level And Create Link Level
    /// </summary>
    public void CreateLevel() {
        // One row per level plus the start's distance from y = 0; e.g. 10 levels, DistanceY 200
        // and start y -100 give a height of 2100.
        float h = numLevel * DistanceY + Mathf.Abs(StartPosLevel.y);
        listLevelR.sizeDelta = new Vector2(0, h);
        for (int i = 0; i < numLevel; i++) {
            GameObject go = Instantiate(btnLevelPref);
            go.name = i + "";
            go.transform.SetParent(parentLevel, false);
            go.GetComponentInChildren<Text>().text = (i + 1) + "";
            RePositionLevel(go);
            ListLevel[i] = go;
            if (i > 0) {
                // check is true when the previous button lies to the right of this one, and
                // CreateLinkLevel uses it to choose the tilt direction.
                bool check = true;
                if (ListLevel[i - 1].transform.localPosition.x > ListLevel[i].transform.localPosition.x) {
                    check = true;
                }
                else {
                    check = false;
                }
                // The link length is the straight-line distance between the pair, e.g. a 200 step
                // down with a 120 shift in x gives about 233.2.
                CreateLinkLevel(i - 1, Vector3.Distance(ListLevel[i - 1].transform.localPosition, ListLevel[i].transform.localPosition), check);
            }
        }

    }

    private void RePositionLevel(GameObject g) {
        g.transform.localPosition = StartPosLevel;
        // With int arguments Random.Range returns an int from -90 to 89, since the maximum is
        // exclusive.
        float x = Random.Range(-90, 90);
        // Each level goes one DistanceY lower; z is reset to 0 from the second level on.
        float y = StartPosLevel.y - DistanceY;
        StartPosLevel = new Vector3(x, y, 0);
    }

    private void CreateLinkLevel(int index, float distance, bool b) {
        GameObject go = Instantiate(linkLevelPref);
        go.transform.SetParent(linkLevelParent, false);
        RectTransform rect = go.GetComponent<RectTransform>();
        // Width stays 39 while height is stretched to the distance so the link reaches both
        // buttons.
        rect.sizeDelta = new Vector2(39, distance);//set height  of LinkLevel
        // The arccosine of the vertical step over the length gives the tilt from vertical; with
        // DistanceY 200 and distance 233.2 that is about 31 degrees.
        float deltaAcos = Mathf.Acos(DistanceY / distance) * 180 / Mathf.PI; //crete a angle of the link level
        // When the previous button is on the right, the link leans the other way: 360 - 31 = 329
        // degrees instead of 31.
        if (b) {
            go.transform.localRotation = Quaternion.Euler(0, 0, 360 - deltaAcos);
        }
        else {
            go.transform.localRotation = Quaternion.Euler(0, 0, deltaAcos);
        }
        ListLinkLevel[index] = go;
        // Reads ListLevel[index + 1], which CreateLevel has already stored before calling here.
        RePostionLink(go, index);
    }

    /// <summary>
    ///  RePosition the first level and sencond level
    /// </summary>
    /// <param name="g"></param>
    private void RePostionLink(GameObject g, int index) {
        float x = 0;
        // Both branches give the midpoint of the two x values, e.g. 60 and -40 give 60 - 100 / 2 =
        // 10.
        if (ListLevel[index].transform.localPosition.x > ListLevel[index + 1].transform.localPosition.x) {
            x = ListLevel[index].transform.localPosition.x - Mathf.Abs(ListLevel[index].transform.localPosition.x - ListLevel[index + 1].transform.localPosition.x) / 2;
        }
        else {
            x = ListLevel[index].transform.localPosition.x + Mathf.Abs(ListLevel[index].transform.localPosition.x - ListLevel[index + 1].transform.localPosition.x) / 2;
        }
        // Moves the link cursor one row down from the previous link, keeping links halfway between
        // rows; z becomes 0.
        float y = StartPosLinkLevel.y - DistanceY;
        StartPosLinkLevel = new Vector3(x, y);
        g.transform.localPosition = StartPosLinkLevel;
    }

}
