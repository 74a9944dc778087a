/*
 * Splits the static frame's UVs into a grid of m_row cells across and m_col cells down and shows
 * one cell, chosen through SetTile. With no grid, the base UV setup is used.
 */
using UnityEngine;

public class PackedTile : PackedSprite {
	public int m_row = 0;
	public int m_col = 0;
	public int m_currentTile = 0;
	
	protected Rect[] m_arrUV = null;
	
	public override void InitUVs()
	{
		int size = m_row*m_col;
		if(0<size)
		{
			m_arrUV = new Rect[size];
			
			float uvW = (staticFrameInfo.uvs.xMax - staticFrameInfo.uvs.x) / m_row;
			float uvH = (staticFrameInfo.uvs.yMax - staticFrameInfo.uvs.y) / m_col;
			for(int Y=0; Y<m_col; Y++) {
				for(int X=0; X<m_row; X++) {
					int index = Y*m_row + X;
					// Create new uv structure for each tile
					m_arrUV[index].x = staticFrameInfo.uvs.x + (uvW * X);
					// Tiles count from the top: with m_row 4 and m_col 2, index 5 is the second
					// cell of the lower strip.
					m_arrUV[index].y = staticFrameInfo.uvs.yMax - (uvH * (Y + 1)); // flip y, since we're not using the SpriteMesh tool
					m_arrUV[index].xMax = m_arrUV[index].x + uvW;
					m_arrUV[index].yMax = m_arrUV[index].y + uvH;
				}
			}
			
			SetTile(m_currentTile);
		}
		else
		{
			base.InitUVs();
		}
	}
	
	/// <summary>
	/// index must be below m_row * m_col, and InitUVs must have built the array first.
	/// </summary>
	public void SetTile(int index)
	{
		int size = m_row*m_col;
		
		if(0<size)
		{
			uvRect = m_arrUV[index];
			// assign new geometry
			frameInfo.uvs = uvRect;
			// update mesh
			
			m_currentTile = index;
			SetBleedCompensation(bleedCompensation);
		}
	}
}
