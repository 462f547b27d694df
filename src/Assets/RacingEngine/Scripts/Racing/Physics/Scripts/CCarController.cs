/*
 * Sets up a car's rendering. On start it disables itself if any required mesh or material
 * reference is unassigned; otherwise it pushes the stored paint color into the body and wheel
 * materials. SetColor and SetReflectionMap write a color or cubemap into shader properties of the
 * referenced materials. StartDiskBrake schedules a delayed StopDiskBrake call.
 */
using UnityEngine;

public class CCarController : MonoBehaviour
{
	public MeshFilter m_pBodyMesh;
	public MeshFilter m_pGlassMesh;
	public MeshFilter m_pWheelMesh;
	public Material m_pBodyMaterial;
	public Material m_pGlassMaterial;
	public Material m_pWheelMaterial;
	public Material m_pLightMaterial;
	public Material m_pInvisibleFXMaterial;
	public Material m_pShieldFXMaterial;
	public Particle m_pWindParticleFX;
	public Particle m_pHitParticleFX;
	public Color m_vCarColor = Color.white;
	
	void Start() 
	{
		if( m_pBodyMesh == null ||
		   m_pGlassMesh == null ||
		   m_pWheelMesh == null ||
		   m_pBodyMaterial == null ||
		   m_pGlassMaterial == null ||
		   m_pWheelMaterial == null ||
		   m_pLightMaterial == null ||
		   m_pInvisibleFXMaterial == null ||
		   m_pShieldFXMaterial == null ||
		   m_pBodyMesh == null ||
		   m_pBodyMesh == null)
		{
			// The component stops here, before touching any material, so a missing reference
			// cannot throw on the SetColor calls below.
			enabled = false;
			return;
		}
		
		// default car colors
		m_pBodyMaterial.SetColor("_CarPaint", m_vCarColor);
		m_pWheelMaterial.SetColor("_CarPaint", m_vCarColor);
	}
	
	/// <summary>
	/// Unlike Start, this does not check the materials, so calling it with an unassigned body or
	/// wheel material throws.
	/// </summary>
	public void SetColor(Color color )
	{
		m_vCarColor = color;
		// set car paint color
		m_pBodyMaterial.SetColor("_CarPaint", m_vCarColor);
		m_pWheelMaterial.SetColor("_CarPaint", m_vCarColor);
	}
	
	public void SetReflectionMap(Cubemap cubeMap )
	{
		m_pBodyMaterial.SetTexture("_CubeTex", cubeMap);
		m_pGlassMaterial.SetTexture("_CubeTex", cubeMap);
	}
	
	public void StartDiskBrake(float interval )
	{
		if( interval > 0 )
		{
			// Invoke calls StopDiskBrake by name after interval seconds. A zero or negative
			// interval schedules nothing.
			Invoke("StopDiskBrake", interval );
		}
	}
	
	public void StopDiskBrake()
	{
	}
}
