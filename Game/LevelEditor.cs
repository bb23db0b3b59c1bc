/*
 * Builds and live-edits a strip of fifteen boxes drawn as one vector line. Awake lays out 92
 * points from the origin object and spawns sixteen handle objects from myInput on the boxes'
 * shared corners. From then on, each frame copies handle positions back into the points through
 * myControl, and CorrectLinePoints then forces fixed z values. The edited points are exposed
 * through the static linePoints, which the player scripts read, and OnGUI can write them to the
 * console as text.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections.Generic;

public class LevelEditor : MonoBehaviour
{
    /// <summary>
    /// Working point array, 92 entries after CreatePoints; box i owns indices 6i to 6i+5, and
    /// indices 90 and 91 are two extra points at the first box's left end.
    /// </summary>
    public Vector3[] rawLinePoints;
    public string saveMe;
    public GameObject myInput;
    public GameObject origin;
    GameObject control0;
    GameObject control1;
    GameObject control2;
    GameObject control3;
    GameObject control4;
    GameObject control5;
    GameObject control6;
    GameObject control7;
    GameObject control8;
    GameObject control9;
    GameObject control10;
    GameObject control11;
    GameObject control12;
    GameObject control13;
    GameObject control14;
    GameObject control15;
    VectorLine myLine;
    /// <summary>
    /// CorrectLinePoints sets this to the same array object as rawLinePoints, so a write through
    /// either name is seen by both and by the player scripts that read it.
    /// </summary>
    public static Vector3[] linePoints;
    public Vector3[] rawLinePoints2;
    Array write;
    Array temp;
    Array joined;
    Material lineMaterial;
    float alpha;
    float width;
    /// <summary>
    /// Half of each box's width and height; boxes are placed one unit apart in x, so with 0.5 each
    /// box's right side meets the next box's left side.
    /// </summary>
    float halfSide;
    /// <summary>
    /// Z offset of the back points; CorrectLinePoints re-derives every point's z from it and the
    /// origin each frame.
    /// </summary>
    public float depth;

    void Awake ()
    {
        // CreatePoints must run before the handles are spawned below, because their positions are
        // read from rawLinePoints.
        CreatePoints(origin);
        // MakeUnlitAlpha must run before the next lines, which read lineMaterial.color.
        MakeUnlitAlpha();

        width = 2;
        alpha = 0.2F;
        // Color is a struct, so the alpha is changed on a copy and written back; the material
        // starts black, which gives black lines at 0.2 opacity under the shader's SrcAlpha blend.
        Color materialColor = lineMaterial.color;
        materialColor.a = alpha;
        lineMaterial.color = materialColor;
        myLine = new VectorLine("MyLine", rawLinePoints, lineMaterial, width);
        VectorManager.ObjectSetup(this.gameObject, myLine, Visibility.Always, Brightness.None);

        // Handles sit on every sixth point (0, 1, 7, ..., 85), which CreatePoints already placed
        // from the origin; control0 and control15 are the two ends of the strip.
        control0 = Instantiate(myInput, rawLinePoints[0], Quaternion.identity) as GameObject;
        control1 = Instantiate(myInput, rawLinePoints[1], Quaternion.identity) as GameObject;
        control2 = Instantiate(myInput, rawLinePoints[7], Quaternion.identity) as GameObject;
        control3 = Instantiate(myInput, rawLinePoints[13], Quaternion.identity) as GameObject;
        control4 = Instantiate(myInput, rawLinePoints[19], Quaternion.identity) as GameObject;
        control5 = Instantiate(myInput, rawLinePoints[25], Quaternion.identity) as GameObject;
        control6 = Instantiate(myInput, rawLinePoints[31], Quaternion.identity) as GameObject;
        control7 = Instantiate(myInput, rawLinePoints[37], Quaternion.identity) as GameObject;
        control8 = Instantiate(myInput, rawLinePoints[43], Quaternion.identity) as GameObject;
        control9 = Instantiate(myInput, rawLinePoints[49], Quaternion.identity) as GameObject;
        control10 = Instantiate(myInput, rawLinePoints[55], Quaternion.identity) as GameObject;
        control11 = Instantiate(myInput, rawLinePoints[61], Quaternion.identity) as GameObject;
        control12 = Instantiate(myInput, rawLinePoints[67], Quaternion.identity) as GameObject;
        control13 = Instantiate(myInput, rawLinePoints[73], Quaternion.identity) as GameObject;
        control14 = Instantiate(myInput, rawLinePoints[79], Quaternion.identity) as GameObject;
        control15 = Instantiate(myInput, rawLinePoints[85], Quaternion.identity) as GameObject;
        // Each of the fourteen inner handles writes six points shared by the two boxes it joins;
        // for example pointIndex 7 sets 7, 8 and 12 at the handle and 9, 10 and 17 depth behind
        // it.
        myControl(control1, 1);
        myControl(control2, 7);
        myControl(control3, 13);
        myControl(control4, 19);
        myControl(control5, 25);
        myControl(control6, 31);
        myControl(control7, 37);
        myControl(control8, 43);
        myControl(control9, 49);
        myControl(control10, 55);
        myControl(control11, 61);
        myControl(control12, 67);
        myControl(control13, 73);
        myControl(control14, 79);
        // The end handles each touch only one box, so their points are written here directly:
        // control0 fills the first box's corner and the closing points 90 and 91, and control15
        // fills the last box's points 85 to 88.
        rawLinePoints[0] = control0.transform.position;
        rawLinePoints[91] = control0.transform.position;
        rawLinePoints[90] = control0.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[5] = control0.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[85] = control15.transform.position;
        rawLinePoints[86] = control15.transform.position;
        rawLinePoints[87] = control15.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[88] = control15.transform.position + new Vector3(0, 0, depth);
        // Re-pins every z value, so only a handle's x and y affect the shape.
        CorrectLinePoints();
    }

    /// <summary>
    /// Repeats Awake's handle sync each frame, so moving any handle reshapes the line and the
    /// shared points.
    /// </summary>
    void Update()
    {
        myControl(control1, 1);
        myControl(control2, 7);
        myControl(control3, 13);
        myControl(control4, 19);
        myControl(control5, 25);
        myControl(control6, 31);
        myControl(control7, 37);
        myControl(control8, 43);
        myControl(control9, 49);
        myControl(control10, 55);
        myControl(control11, 61);
        myControl(control12, 67);
        myControl(control13, 73);
        myControl(control14, 79);
        rawLinePoints[0] = control0.transform.position;
        rawLinePoints[91] = control0.transform.position;
        rawLinePoints[90] = control0.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[5] = control0.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[85] = control15.transform.position;
        rawLinePoints[86] = control15.transform.position;
        rawLinePoints[87] = control15.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[88] = control15.transform.position + new Vector3(0, 0, depth);
        CorrectLinePoints();
        // linePoints is already rawLinePoints, so this field ends up referencing the same array,
        // not a copy.
        rawLinePoints2 = linePoints;
        
    }

    /// <summary>
    /// Compiles a material from inline shader source: alpha blended, no face culling, drawn in the
    /// transparent queue, with output equal to the texture times _Color; with the default white
    /// texture the result is just _Color, which mat.color sets.
    /// </summary>
    void MakeUnlitAlpha ()
    {
        Color color = Color.black;
        Material mat = new Material
        (
            "Shader \"UnlitAlpha\" {" +
            "Properties {" +
            "\t_MainTex (\"Texture\", 2D) = \"white\" {}" +
            "\t_Color (\"Main Color\", Color) = (1,1,1,1)" +
            "}" +
            "SubShader {" +
            "\tCull Off" +
            "\tTags { \"Queue\" = \"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }" +
            "\tBlend SrcAlpha OneMinusSrcAlpha" +
            "\tFog {Mode Off}" +
            "\tPass {" +
            "\t\tSetTexture[_MainTex] {" +
            "\t\t\tconstantColor [_Color]" +
            "\t\t\tCombine texture * constant, texture * constant" +
            "\t\t}" +
            "\t}" +
            "}" +
            "}"
        );
        mat.color = color;

        lineMaterial = mat;
    }
    //pointIndex is the first of the points to be assigned at each box.
    public void myControl(GameObject control, int pointIndex)
    {
        // Indices p and p+1 end the left box's bottom edge and p+5 starts the right box's; p+2,
        // p+3 and p+10 are the matching back points. pointIndex must be at most 81 so that p+10
        // stays within the 92 points.
        rawLinePoints[pointIndex] = control.transform.position;
        rawLinePoints[pointIndex + 1] = control.transform.position;
        rawLinePoints[pointIndex + 5] = control.transform.position;
        rawLinePoints[pointIndex + 2] = control.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[pointIndex + 3] = control.transform.position + new Vector3(0, 0, depth);
        rawLinePoints[pointIndex + 10] = control.transform.position + new Vector3(0, 0, depth);
    }

    /// <summary>
    /// For box i it pushes six points: bottom-left and bottom-right at the origin's z, then a
    /// repeat of bottom-right, top-right twice and top-left, the last four depth behind. The final
    /// two pushes, the top-left and bottom-left of box 0, close the left end, giving 15 × 6 + 2 =
    /// 92 points.
    /// </summary>
    public void CreatePoints (GameObject origin)
    {
        int maxPoints = 15;
        halfSide = 0.5F;
        write = new Array();
        for (var i = 0; i < maxPoints; ++i)
        {
            write.Push(new Vector3(origin.transform.position.x - halfSide + i, origin.transform.position.y - halfSide, origin.transform.position.z));
            write.Push(new Vector3(origin.transform.position.x + halfSide + i, origin.transform.position.y - halfSide, origin.transform.position.z));
            write.Push(new Vector3(origin.transform.position.x + halfSide + i, origin.transform.position.y - halfSide, origin.transform.position.z));
            write.Push(new Vector3(origin.transform.position.x + halfSide + i, origin.transform.position.y + halfSide, origin.transform.position.z + depth));
            write.Push(new Vector3(origin.transform.position.x + halfSide + i, origin.transform.position.y + halfSide, origin.transform.position.z + depth));
            write.Push(new Vector3(origin.transform.position.x - halfSide + i, origin.transform.position.y + halfSide, origin.transform.position.z + depth));
        }
        write.Push(new Vector3(origin.transform.position.x - halfSide, origin.transform.position.y + halfSide, origin.transform.position.z + depth));
        

        write.Push(new Vector3(origin.transform.position.x - halfSide, origin.transform.position.y - halfSide, origin.transform.position.z));

        // ToBuiltin converts the UnityScript Array into a typed Vector3 array.
        rawLinePoints = write.ToBuiltin(typeof(Vector3)) as Vector3[];
    }

    void OnGUI()
    {
        // TextField limits saveMe to 25 characters.
        saveMe = GUI.TextField(new Rect(10, 400, 200, 20), saveMe, 25);
        if (GUI.Button(new Rect(250, 400, 80, 20), "Save"))
        {
            saveMe = GUI.TextField(new Rect(10, 10, 200, 20), saveMe, 25);
            // Wraps the level name in a block comment and writes every point as "Vector3 "
            // followed by its ToString, comma separated, giving text shaped like an assignment of
            // the point list.
            string output = "/* level name =" + saveMe + "*/ rawLinePoints = (";
            for (var a = 0; a < rawLinePoints.Length - 1; a++)
                output = output + "Vector3 " + rawLinePoints[a] + ",";
            output = output + "Vector3 " + rawLinePoints[rawLinePoints.Length - 1] + ");";
            Debug.Log(output);
        }
    }

    //correct z values for certains points.
    public void CorrectLinePoints()
    {
        // This assigns the reference, not a copy, so the z edits below also change rawLinePoints.
        linePoints = rawLinePoints;
        // Back points sit depth behind the origin's z, as CreatePoints puts them.
        linePoints[90].z = linePoints[5].z = linePoints[87].z = linePoints[88].z = linePoints[89].z = linePoints[82].z = linePoints[81].z = origin.transform.position.z + depth;
        linePoints[91].z = linePoints[0].z = linePoints[85].z = linePoints[86].z = linePoints[79].z = linePoints[80].z = linePoints[84].z = origin.transform.position.z;
        // The loop visits a = 1, 7, ..., 73, following myControl's index pattern; handle 79 and
        // the two ends are set by the explicit lines above, and together they reach all 92 points.
        for (int a = 1; a < 79; a += 6)
        {
            linePoints[a].z = linePoints[a + 1].z = linePoints[a + 5].z = origin.transform.position.z;
            linePoints[a + 2].z = linePoints[a + 3].z = linePoints[a + 10].z = origin.transform.position.z + depth;
        }
    }
}
