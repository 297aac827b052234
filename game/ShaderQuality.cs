using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Shader Quality")]
public class ShaderQuality : MonoBehaviour
{
	/// <summary>
	/// Quality index 2 maps to LOD 300. Starting at 600 means index 5 writes nothing on the first
	/// frame.
	/// </summary>
	int mCurrent = 600;
	
	void Update()
	{
		// Find the current shader LOD
		int lod = (QualitySettings.GetQualityLevel() + 1) * 100;
		
		// If the value has changed, adjust it
		if (mCurrent != lod)
		{
			mCurrent = lod;
			Shader.globalMaximumLOD = mCurrent;
		}
	}
}
