/*
 * Builds a discrete line shape once, in Start, from linePoints and registers it for 3D drawing on
 * this object. The shape is a central circle, two ellipses spacing*radius to the left and right,
 * and two straight connectors joining them, all in uniform width and color.
 */
using System;
using UnityEngine;

	[Serializable]
	public class enemiesCircle : MonoBehaviour
	{
		public Material maskMaterial;
		public VectorLine squareLine;
		public Vector3[] linePoints;
		public float width;
		public Color color;
 
		public float[] lineWidths;
		public Color[] lineColors;
		public Vector3 origin;
		public float radius;
		public float radiusMultiplier;
		public float spacing = 3f;
		private int segments = 8;
		public float pointRotation;
		public int index;
		public float textureScale;
		public float offset;
	    
		void  Start (){
			// One width and color per segment, since a discrete line uses two points per segment;
			// 100 points give 50 entries, and 101 points also give 50.
			lineWidths = new float[(int)(linePoints.Length * 0.5f)];
			lineColors = new Color[(int)(linePoints.Length * 0.5f)];
			for( int w = 0; w < lineWidths.Length; w++ ){
				lineWidths[w] = width;
			}
			for( int c = 0; c < lineColors.Length; c++ ){
				lineColors[c] = color;
			}
			squareLine = new VectorLine("squareLine",linePoints, lineColors, maskMaterial, width, 0, LineType.Discrete, Joins.Weld);
			Vector.SetWidths(squareLine, lineWidths);
			Vector.SetColorsSmooth(squareLine, lineColors);
			// Each shape writes into the shared point array at its own start index; with segments
			// 8 the circle starts at index, the ellipses at index+16 and index+48, and the
			// connectors at index+80 and index+84.
			Vector.MakeCircleInLine(squareLine, origin, radius*radiusMultiplier, segments, pointRotation, index);
			Vector.MakeEllipseInLine3d(squareLine, origin+new Vector3(spacing* radius,0,0), new Vector3(0,0,radius), new Vector3( 0,-radius, 0), segments, pointRotation, index + segments*2);
			Vector.MakeEllipseInLine3d(squareLine, origin-new Vector3(spacing* radius,0,0), new Vector3(0,0,radius), new Vector3( 0,-radius, 0), segments, pointRotation, index + segments*6);
			// Control points equal the endpoints and only 2 segments are used, so the curve runs
			// straight from the circle's edge at radius*radiusMultiplier to the ellipse centre at
			// spacing*radius.
			Vector.MakeCurveInLine(squareLine, new Vector3(origin.x+radius*radiusMultiplier, origin.y, origin.z), new Vector3(origin.x+radius*radiusMultiplier, origin.y, origin.z), new Vector3(origin.x+spacing*radius, origin.y, origin.z), new Vector3(origin.x+spacing*radius, origin.y, origin.z), 2, index + segments*10);
			Vector.MakeCurveInLine(squareLine, new Vector3(origin.x-radius*radiusMultiplier, origin.y, origin.z), new Vector3(origin.x-radius*radiusMultiplier, origin.y, origin.z), new Vector3(origin.x-spacing*radius, origin.y, origin.z), new Vector3(origin.x-spacing*radius, origin.y, origin.z), 2, 4+index + segments*10); 
	 
			Vector.SetCamera3D();
			VectorManager.useDrawLine3D = true;
			VectorManager.ObjectSetup(gameObject, squareLine, Visibility.Dynamic, Brightness.None);
		}

	}
