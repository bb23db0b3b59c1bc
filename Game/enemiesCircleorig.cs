/*
 * Draws the same circle, ellipse and connector shape as enemiesCircle, but Start only creates and
 * registers the line. Update then rebuilds every point, width and color each frame, so changes to
 * width, color, origin, radius, spacing, rotation, texture scale or offset show up on the next
 * frame.
 */
using System;
using UnityEngine;

	[Serializable]
	public class enemiesCircleorig : MonoBehaviour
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

			// Sized once here from linePoints; Update refills these arrays but never resizes them,
			// so they keep one entry per segment of the original point array.
			lineWidths = new float[(int)(linePoints.Length * 0.5f)];
			lineColors = new Color[(int)(linePoints.Length * 0.5f)];
			for( int w = 0; w < lineWidths.Length; w++ ){
				lineWidths[w] = width;
			}
			for( int c = 0; c < lineColors.Length; c++ ){
				lineColors[c] = color;
			}
			// The points are not shaped here; the circle, ellipses and connectors are first
			// written by the first Update.
			squareLine = new VectorLine("squareLine",linePoints, lineColors, maskMaterial, width, 0, LineType.Discrete, Joins.Weld);
			
			Vector.SetCamera3D();
			VectorManager.useDrawLine3D = true;
			VectorManager.ObjectSetup(gameObject, squareLine, Visibility.Dynamic, Brightness.None);

		}
		
		void  Update (){
			
			// Refilled every frame so a changed width or color field takes effect on the next
			// frame.
			for( int w = 0; w < lineWidths.Length; w++ ){
				lineWidths[w] = width;
			}
			for( int c = 0; c < lineColors.Length; c++ ){
				lineColors[c] = color;
			}
			
			Vector.SetWidths(squareLine, lineWidths);
			Vector.SetColorsSmooth(squareLine, lineColors);
			
			// With segments 8 the circle starts at index, the ellipses at index+16 and index+48,
			// and the connectors at index+80 and index+84; changing segments moves all of these
			// offsets.
			Vector.MakeCircleInLine(squareLine, origin, radius*radiusMultiplier, segments, pointRotation, index);
			Vector.MakeEllipseInLine3d(squareLine, origin+new Vector3(spacing* radius,0,0), new Vector3(0,0,radius), new Vector3( 0,-radius, 0), segments, pointRotation, index + segments*2);
			Vector.MakeEllipseInLine3d(squareLine, origin-new Vector3(spacing* radius,0,0), new Vector3(0,0,radius), new Vector3( 0,-radius, 0), segments, pointRotation, index + segments*6);
	 
			Vector.MakeCurveInLine(squareLine, new Vector3(origin.x+radius*radiusMultiplier, origin.y, origin.z), 
			                            new Vector3(origin.x+radius*radiusMultiplier, origin.y, origin.z), 
			                            new Vector3(origin.x+spacing*radius, origin.y, origin.z), 
			                            new Vector3(origin.x+spacing*radius, origin.y, origin.z), 2, index + segments*10);
			                            
			// Mirror of the right connector, running from the circle's left edge to the left
			// ellipse centre, four points further along.
			Vector.MakeCurveInLine(squareLine, new Vector3(origin.x-radius*radiusMultiplier, origin.y, origin.z), 
			                            new Vector3(origin.x-radius*radiusMultiplier, origin.y, origin.z), 
			                            new Vector3(origin.x-spacing*radius, origin.y, origin.z), 
			                            new Vector3(origin.x-spacing*radius, origin.y, origin.z), 2, 4+index + segments*10); 
			                            
			// Texture scale and offset are applied only here, never in Start.
			Vector.SetTextureScale(squareLine, textureScale, offset);

		}
	}
