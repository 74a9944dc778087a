/*
 * Holds preview textures and hash strings in two serialized lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatchPreviewer : MonoBehaviour
{
	public List<Texture2D> _previews = new List<Texture2D>();
	public List<string> _hashes = new List<string>();
}
