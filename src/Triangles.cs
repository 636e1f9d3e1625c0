/*
 * Builds and caches meshes that hold one triangle per cell of a width-by-height grid, split so
 * that no mesh exceeds 65000 vertices. GetMeshes returns the cached static array when the grid
 * matches. Otherwise it frees the old meshes through Cleanup and rebuilds one mesh per chunk with
 * GetMesh. HasMeshes treats a null array, or any entry that is null or destroyed, as no cache.
 */
using UnityEngine;

[System.Serializable]
public class Triangles : MonoBehaviour
{
	public static Mesh[] meshes;
	public static int currentTris;
	public static int currentWidth;

	public static bool HasMeshes()
	{
		if (meshes == null)
		{
			return false;
		}

		foreach (Mesh mesh in meshes)
		{
			if (mesh == null)
			{
				return false;
			}
		}

		// An empty array, as built for zero cells, also counts as cached.
		return true;
	}

	public static void Cleanup()
	{
		if (meshes == null)
		{
			return;
		}

		for (int i = 0; i < meshes.Length; i++)
		{
			if (meshes[i] != null)
			{
				DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}

		meshes = null;
	}

	public static Mesh[] GetMeshes(int totalWidth, int totalHeight)
	{
		// The cache is reused while the width and the cell count match, e.g. 200x150 = 30000 cells.
		if (HasMeshes() && currentTris == (totalWidth * totalHeight) && currentWidth == totalWidth)
		{
			return meshes;
		}

		// Integer division gives 21666 triangles per mesh, so a full mesh has 64998 vertices. With
		// 30000 cells numMeshes is 2: one mesh of 21666 triangles, then one of 8334.
		int maxTris = 65000 / 3;
		int total = totalWidth * totalHeight;
		currentTris = total;
		currentWidth = totalWidth;

		int numMeshes = Mathf.CeilToInt(1.0f * total / maxTris);

		// The old meshes are DontSave, so they are freed before the new ones are made.
		Cleanup();
		meshes = new Mesh[numMeshes];

		int i = 0;
		int j = 0;

		for (i = 0; i < total; i += maxTris)
		{
			// The last chunk takes only the remainder. The loop steps i by the same chunk size
			// used for numMeshes, so j stays within the array.
			int triCount = Mathf.FloorToInt(Mathf.Clamp(total - i, 0, maxTris));
			meshes[j] = GetMesh(triCount, i, totalWidth, totalHeight);
			j++;
		}

		return meshes;
	}

	public static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
	{
		Mesh m = new Mesh();
		m.hideFlags = HideFlags.DontSave;

		Vector3[] vertices = new Vector3[triCount * 3];
		Vector2[] uvs = new Vector2[triCount * 3];
		Vector2[] uvtris = new Vector2[triCount * 3];
		int[] triangles = new int[triCount * 3];

		for (int i = 0; i < triCount; i++)
		{
			int offs = i * 3;
			int id = triOffset + i;

			// A cell's column and row become u and v in the range [0, 1). For example, width 200,
			// height 150 and id 401 give u = 1/200 = 0.005 and v = 2/150.
			float u = Mathf.Floor(id % totalWidth) / totalWidth;
			float v = Mathf.Floor(id / totalWidth) / totalHeight;

			// u and v are mapped into the range -1 to 1, with z fixed at 1.
			Vector3 pos = new Vector3(u * 2 - 1, v * 2 - 1, 1);

			// All three corners share one position, so each triangle has zero area as built; the
			// corners differ only in uv.
			vertices[offs+0] = pos;
			vertices[offs+1] = pos;
			vertices[offs+2] = pos;

			uvs[offs+0] = new Vector2(0, 0);
			uvs[offs+1] = new Vector2(1, 0);
			uvs[offs+2] = new Vector2(0, 1);
	 
			// uv2 copies the cell coordinate to all three corners.
			uvtris[offs+0] = new Vector2(u, v);
			uvtris[offs+1] = new Vector2(u, v);
			uvtris[offs+2] = new Vector2(u, v);
	  
			triangles[offs+0] = offs+0;
			triangles[offs+1] = offs+1;
			triangles[offs+2] = offs+2;
		}

		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uvs;
		m.uv2 = uvtris;

		return m;
	}
}
