using UnityEngine;

/// <summary>
/// Demo script for drawing a simple line graph.
/// Assign the material and colors for it to use.
/// </summary>
public class LineDemo : MonoBehaviour
{
    public int[] data;
    public Color[] colors;
    public Material lineMat;

    /// <summary>
    /// Draws 10 random values as one connected line, plus two axes.
    /// </summary>
    void Start ()
    {
        data = new int[10];

        for (var d = 0; d < data.Length; d++)  // Fill data[] with random ints
            data[d] = Random.Range(10, 50);

        // Convert the data to points for the graph
        var graphPoints = new Vector2[data.Length];
        for (var i = 0; i < data.Length; i++)
            graphPoints[i] = new Vector2((i + 1) * 50, data[i] * 5);
        // Set up a line with the graph points
        var graphLine = new VectorLine("GraphData", graphPoints, colors, lineMat, 4.0f, 0.0f, 0, LineType.Continuous);
        // Draw the line to the screen
        Vector.DrawLine(graphLine);

        // Set up the X and Y axes
        var axes = new[] { new Vector2(50, 50), new Vector2(50, 250), new Vector2(50, 50), new Vector2(500, 50) };
        // Discrete pairs the points, so the four points give one vertical axis and one horizontal
        // axis.
        var axesLine = new VectorLine("Axes", axes, (Material)null, 3.0f, 1.5f, 1, LineType.Discrete);
        // Draw the axes to the screen
        Vector.DrawLine(axesLine);
    }

    void OnGUI()
    {
        for (var i = 1; i <= data.Length; i++)   // Show X axis labels
            GUI.Label(new Rect(i * 50, Screen.height - 40, 25, 25), i.ToString());
        for (var i = 1; i <= 5; i++)   // Show Y axis labels
            GUI.Label(new Rect(30, Screen.height - 50 * i - 10, 25, 25), (i * 10).ToString());
    }
}
