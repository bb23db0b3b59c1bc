/*
 * Builds a fixed line shape from 36 points and registers it to be drawn as a 3D vector line on
 * this object, with a width and color for each pair of points. The point list is the same 18
 * points written twice, so pairs 0 to 8 take width and color and pairs 9 to 17 take widthMask and
 * colorMask, drawing one outline in two styles.
 */
using UnityEngine;
using System.Collections.Generic;

public class enemiesEuro : MonoBehaviour {
    public Material maskMaterial;
    public VectorLine myMaskLine;
    public List<Vector3> pointsList;
    public float width;
    public float widthMask;
    public Color color;
    public Color colorMask;
    public float[] lineWidths;
    public Color[] lineColors;
    public Vector3[] linePoints;
    public int i;

    // Use this for initialization
    void Start()
    {
        linePoints = new Vector3[] { new Vector3(0,-0.55f,0), new Vector3(0,0.55f,0), new Vector3(0, 0.5f, 0), new Vector3(0.15f, 0.75f, 0), new Vector3(0.1f, 0.70f, 0),
                                     new Vector3(0.4f, 1f, 0), new Vector3(0.4f, 1f, 0), new Vector3(0.6f, 1f, 0), new Vector3(0, -0.5f, 0), new Vector3(0.15f, -0.75f, 0),
                                     new Vector3(0.1f, -0.70f, 0), new Vector3(0.4f, -1f, 0), new Vector3(0.4f, -1f, 0), new Vector3(0.6f, -1f, 0), new Vector3(-0.3f, 0.2f, 0),
                                     new Vector3(0.3f, 0.2f, 0), new Vector3(0.3f, -0.2f, 0), new Vector3(-0.3f, -0.2f, 0),
                                     new Vector3(0,-0.55f,0), new Vector3(0,0.55f,0), new Vector3(0, 0.5f, 0), new Vector3(0.15f, 0.75f, 0), new Vector3(0.1f, 0.70f, 0),
                                     new Vector3(0.4f, 1f, 0), new Vector3(0.4f, 1f, 0), new Vector3(0.6f, 1f, 0), new Vector3(0, -0.5f, 0), new Vector3(0.15f, -0.75f, 0),
                                     new Vector3(0.1f, -0.70f, 0), new Vector3(0.4f, -1f, 0), new Vector3(0.4f, -1f, 0), new Vector3(0.6f, -1f, 0), new Vector3(-0.3f, 0.2f, 0),
                                     new Vector3(0.3f, 0.2f, 0), new Vector3(0.3f, -0.2f, 0), new Vector3(-0.3f, -0.2f, 0),

        };
        // Half the point count gives one entry per pair of points, 18 here.
        lineWidths = new float[(int)(linePoints.Length * 0.5f)];
        lineColors = new Color[(int)(linePoints.Length * 0.5f)];
        // The loop variable is unused; the field i serves as the index and is reset to 0 before
        // the color loop.
        foreach (float lw in lineWidths)
        {
            // Pair 9 starts at point 18, where the second copy of the shape begins, so that copy
            // takes widthMask.
            if (i < 9) lineWidths[i] = width;
            else lineWidths[i] = widthMask;
            i++;
        }
        i = 0;
        foreach (Color lc in lineColors)
        {
            if (i < 9) lineColors[i] = color;
            else lineColors[i] = colorMask;
            i++;
        }
        myMaskLine = new VectorLine("MyMaskLine", linePoints, lineColors, maskMaterial, width);
        Vector.SetWidths(myMaskLine, lineWidths);
        Vector.SetCamera3D();
        VectorManager.useDrawLine3D = true;
        VectorManager.ObjectSetup(this.gameObject, myMaskLine, Visibility.Dynamic, Brightness.None);
    }
}
