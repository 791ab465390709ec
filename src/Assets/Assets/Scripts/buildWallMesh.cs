/*
 * Builds one mesh from the exposed faces of wall blocks in a 5×5×5 grid and raises it into view.
 * constructWalls calls addSide for each face not covered by a neighbouring wall, and addSide emits
 * two triangles through createTriangle, which grows the shared arrays and reassigns them to the
 * mesh. Temporary prefab cubes stand in while the mesh renderer stays hidden for two seconds.
 */
using UnityEngine;
using System.Collections;

public class buildWallMesh : MonoBehaviour {
	public levelData levelDataObject;
	public enum wallDirection {NORTH,SOUTH,EAST,WEST};
	
	public Mesh mesh;
	/// <summary>
	/// Write cursors into the arrays below; nothing here resets them, so they count every element
	/// written since the component was created.
	/// </summary>
	int vertIndex;
	int triIndex;
	int normalIndex;
	int uvIndex;
	int tangentIndex;
	public GameObject wallCubePrefab;
	
	/// <summary>
	/// Arrays start with three slots and grow by three before each triangle, so their length always
	/// runs three ahead of the write cursors.
	/// </summary>
	Vector3[] vertices = new Vector3[3];
	int[] triangles = new int[3];
	Vector3[] normals = new Vector3[3];
	Vector2[] uvs = new Vector2[3];
	Vector4[] tangents = new Vector4[3];
	
	/// <summary>
	/// Seconds counted only up to 0.4; the rise toward the origin starts once it passes that.
	/// </summary>
	float popUpTimer;
	float delay;
	
	public bool invisible;
	
	// Use this for initialization
	void Start () {
		transform.position=new Vector3(0,-50,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(popUpTimer<0.4f) {
			popUpTimer+=Time.deltaTime;
		} else {
			// Closes a fraction deltaTime*12 of the remaining gap each frame, an ease-out that
			// slows near zero; at 60 fps that is a fifth of the gap per frame.
			transform.position=Vector3.Lerp(transform.position,Vector3.zero,Time.deltaTime*12);
		}
	}
	
	/// <summary>
	/// Visible uses the opaque Diffuse shader at full alpha with shadows; hidden uses
	/// Transparent/Diffuse at half alpha without shadows.
	/// </summary>
	public void setVisible(bool visibility) {
		invisible=!visibility;
		renderer.castShadows=visibility;
		renderer.receiveShadows=visibility;
		if(visibility) {
			renderer.material.shader=Shader.Find("Diffuse");
			Color meshColor=renderer.material.color;meshColor.a=1f;renderer.material.color=meshColor;
		} else {
			renderer.material.shader=Shader.Find("Transparent/Diffuse");
			Color meshColor=renderer.material.color;meshColor.a=0.5f;renderer.material.color=meshColor;
		}
	}
	
	/// <summary>
	/// One loop copies all five arrays because they always share the same length.
	/// </summary>
	void increaseArraysSize() {
		Vector3[] newVerts=new Vector3[vertices.Length+3];
		int[] newTris=new int[triangles.Length+3];
		Vector3[] newNormals=new Vector3[normals.Length+3];
		Vector2[] newUVs=new Vector2[uvs.Length+3];
		Vector4[] newTangents=new Vector4[tangents.Length+3];
		
		for(int i=0;i<vertices.Length;i++) {
			newVerts[i]=vertices[i];
			newTris[i]=triangles[i];
			newNormals[i]=normals[i];
			newUVs[i]=uvs[i];
			newTangents[i]=tangents[i];
		}
		
		vertices=newVerts;
		triangles=newTris;
		normals=newNormals;
		uvs=newUVs;
		tangents=newTangents;
	}
		
	/// <summary>
	/// Each triangle gets its own three vertices, so faces share none and keep a flat normal copied
	/// to all three corners.
	/// </summary>
	void createTriangle(Vector3 vert1,Vector3 vert2,Vector3 vert3,Vector3 norm) {
		increaseArraysSize();
		
		vertices[vertIndex]=vert1;
		vertIndex++;
		vertices[vertIndex]=vert2;
		vertIndex++;
		vertices[vertIndex]=vert3;
		vertIndex++;
		
		triangles[triIndex]=vertIndex-3;
		triIndex++;
		triangles[triIndex]=vertIndex-2;
		triIndex++;
		triangles[triIndex]=vertIndex-1;
		triIndex++;
		
		normals[normalIndex]=norm;
		normalIndex++;
		normals[normalIndex]=norm;
		normalIndex++;
		normals[normalIndex]=norm;
		normalIndex++;
		
		// UVs project each vertex onto the face's plane, chosen by the normal, plus 0.5; e.g.
		// normal +X and vertex (0.5,0.5,-0.5) give (z,y)+(0.5,0.5) = (0,1).
		if(norm.x==1) {
			uvs[uvIndex]=new Vector2(vert1.z,vert1.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(vert2.z,vert2.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(vert3.z,vert3.y)+new Vector2(0.5f,0.5f);uvIndex++;
		} else if(norm.x==-1) {
			uvs[uvIndex]=new Vector2(-vert1.z,vert1.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert2.z,vert2.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert3.z,vert3.y)+new Vector2(0.5f,0.5f);uvIndex++;
		} else if(norm.z==1) {
			uvs[uvIndex]=new Vector2(-vert1.x,vert1.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert2.x,vert2.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert3.x,vert3.y)+new Vector2(0.5f,0.5f);uvIndex++;
		} else if(norm.z==-1) {
			uvs[uvIndex]=new Vector2(-vert1.x,-vert1.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert2.x,-vert2.y)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert3.x,-vert3.y)+new Vector2(0.5f,0.5f);uvIndex++;
		} else if(norm.y==1) {
			uvs[uvIndex]=new Vector2(-vert1.x,-vert1.z)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert2.x,-vert2.z)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert3.x,-vert3.z)+new Vector2(0.5f,0.5f);uvIndex++;
		} else {
			uvs[uvIndex]=new Vector2(-vert1.x,vert1.z)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert2.x,vert2.z)+new Vector2(0.5f,0.5f);uvIndex++;
			uvs[uvIndex]=new Vector2(-vert3.x,vert3.z)+new Vector2(0.5f,0.5f);uvIndex++;
		}
		
		// Vertices are assigned before triangles because Unity rejects triangle indices beyond the
		// current vertex count.
		mesh.vertices=vertices;
		mesh.triangles=triangles;
		mesh.normals=normals;
		mesh.uv=uvs;
	}
	
	/// <summary>
	/// Adds the two triangles of one face of a unit cube centred at offset; vertex order sets the
	/// winding, which decides the side that renders. Other directions add nothing.
	/// </summary>
	void addSide(Vector3 direction,Vector3 offset) {
		if(direction==Vector3.up) {
			createTriangle(new Vector3(-0.5f,0.5f,0.5f)+offset,new Vector3(0.5f,0.5f,-0.5f)+offset,new Vector3(-0.5f,0.5f,-0.5f)+offset,direction);
			createTriangle(new Vector3(-0.5f,0.5f,0.5f)+offset,new Vector3(0.5f,0.5f,0.5f)+offset,new Vector3(0.5f,0.5f,-0.5f)+offset,direction);
		} else if(direction==-Vector3.up) {
			createTriangle(new Vector3(-0.5f,-0.5f,-0.5f)+offset,new Vector3(0.5f,-0.5f,-0.5f)+offset,new Vector3(-0.5f,-0.5f,0.5f)+offset,direction);
			createTriangle(new Vector3(0.5f,-0.5f,-0.5f)+offset,new Vector3(0.5f,-0.5f,0.5f)+offset,new Vector3(-0.5f,-0.5f,0.5f)+offset,direction);
		} else if(direction==Vector3.right) {
			createTriangle(new Vector3(0.5f,0.5f,-0.5f)+offset,new Vector3(0.5f,-0.5f,0.5f)+offset,new Vector3(0.5f,-0.5f,-0.5f)+offset,direction);
			createTriangle(new Vector3(0.5f,0.5f,-0.5f)+offset,new Vector3(0.5f,0.5f,0.5f)+offset,new Vector3(0.5f,-0.5f,0.5f)+offset,direction);
		} else if(direction==-Vector3.right) {
			createTriangle(new Vector3(-0.5f,-0.5f,-0.5f)+offset,new Vector3(-0.5f,-0.5f,0.5f)+offset,new Vector3(-0.5f,0.5f,-0.5f)+offset,direction);
			createTriangle(new Vector3(-0.5f,-0.5f,0.5f)+offset,new Vector3(-0.5f,0.5f,0.5f)+offset,new Vector3(-0.5f,0.5f,-0.5f)+offset,direction);
		} else if(direction==Vector3.forward) {
			createTriangle(new Vector3(0.5f,0.5f,0.5f)+offset,new Vector3(-0.5f,-0.5f,0.5f)+offset,new Vector3(0.5f,-0.5f,0.5f)+offset,direction);
			createTriangle(new Vector3(0.5f,0.5f,0.5f)+offset,new Vector3(-0.5f,0.5f,0.5f)+offset,new Vector3(-0.5f,-0.5f,0.5f)+offset,direction);
		} else if(direction==-Vector3.forward) {
			createTriangle(new Vector3(0.5f,-0.5f,-0.5f)+offset,new Vector3(-0.5f,-0.5f,-0.5f)+offset,new Vector3(0.5f,0.5f,-0.5f)+offset,direction);
			createTriangle(new Vector3(-0.5f,-0.5f,-0.5f)+offset,new Vector3(-0.5f,0.5f,-0.5f)+offset,new Vector3(0.5f,0.5f,-0.5f)+offset,direction);
		}
	}
	
	/// <summary>
	/// Reads only indices 0 to 4 on each axis, so the array must be at least 5×5×5.
	/// </summary>
	public void constructWalls(levelData.blockType[,,] array) {
		mesh= new Mesh();
		levelData.blockType wallBlock=levelData.blockType.WALL;
		for(int x=0;x<5;x++) {
			for(int y=0;y<5;y++) {
				for(int z=0;z<5;z++) {
					if(array[x,y,z]==wallBlock) {
						
						GameObject cube=(GameObject)Instantiate(wallCubePrefab,new Vector3(x,y,z),Quaternion.identity);
						Destroy(cube,2.0f);
						cube.renderer.material=renderer.material;
						
						// A face is added on the grid edge or when the neighbour is not a wall;
						// testing the edge first keeps the neighbour index inside 0..4.
						if(y==4) { // TOP
							addSide(Vector3.up,new Vector3(x,y,z));
						} else if(array[x,y+1,z]!=wallBlock) {
							addSide(Vector3.up,new Vector3(x,y,z));
						}
						
						if(y==0) { // BOTTOM
							addSide(Vector3.down,new Vector3(x,y,z));
						} else if(array[x,y-1,z]!=wallBlock) {
							addSide(Vector3.down,new Vector3(x,y,z));
						}

						if(x==0) { // WEST
							addSide(Vector3.left,new Vector3(x,y,z));
						} else if(array[x-1,y,z]!=wallBlock) {
							addSide(Vector3.left,new Vector3(x,y,z));
						}
						
						if(x==4) { // EAST
							addSide(Vector3.right,new Vector3(x,y,z));
						} else if(array[x+1,y,z]!=wallBlock) {
							addSide(Vector3.right,new Vector3(x,y,z));
						}

						if(z==4) { // NORTH
							addSide(Vector3.forward,new Vector3(x,y,z));
						} else if(array[x,y,z+1]!=wallBlock) {
							addSide(Vector3.forward,new Vector3(x,y,z));
						}

						if(z==0) { // SOUTH
							addSide(Vector3.back,new Vector3(x,y,z));
						} else if(array[x,y,z-1]!=wallBlock) {
							addSide(Vector3.back,new Vector3(x,y,z));
						}

						// Runs once per wall cell, so several timers may run; each re-enables the
						// renderer after two seconds.
						renderer.enabled=false;
						this.StartCoroutine(enableMesh(2.0f));
					}
				}
			}
		}
		
		// Bounds are recomputed since vertices were set directly; stale bounds would make the
		// camera cull the mesh wrongly.
		mesh.RecalculateBounds();
		mesh.name="wallsMesh";
		GetComponent<MeshFilter>().mesh=mesh;
	}
	
	public IEnumerator enableMesh(float delay) {
		yield return new WaitForSeconds(delay);
		renderer.enabled=true;
	}
}
