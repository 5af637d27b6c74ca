/*
 * On Awake, sets the fog density and switches each listed material from the legacy diffuse, bumped
 * diffuse or bumped specular shader to its mobile version. Materials with any other shader are
 * left as they are.
 */
using UnityEngine;

public class ShaderReplacer : MonoBehaviour {
	
	public Material[] materials;
	
	Shader MobileDiffuseShader;
	Shader MobileBumpedDiffuseShader;
	Shader MobileBumpedSpecularShader;
	Shader DiffuseShader;
	Shader BumpedDiffuseShader;
	Shader BumpedSpecularShader;
	
	void Awake () {
		// Shader.Find returns null for a shader that cannot be found, and that null would then be
		// assigned to the matching materials.
		MobileDiffuseShader = Shader.Find("Mobile/Diffuse");
		MobileBumpedDiffuseShader = Shader.Find("Mobile/Bumped Diffuse");
		MobileBumpedSpecularShader = Shader.Find("Mobile/Bumped Specular");
		
		DiffuseShader = Shader.Find("Legacy Shaders/Diffuse");
		BumpedDiffuseShader = Shader.Find("Legacy Shaders/Bumped Diffuse");
		BumpedSpecularShader = Shader.Find("Legacy Shaders/Bumped Specular");
		
		RenderSettings.fogDensity = 0.18f;
		
		for (int i = 0; i < materials.Length; i++) {
			switch (materials[i].shader.name) {
				case "Legacy Shaders/Diffuse":
					materials[i].shader = MobileDiffuseShader;
					break;
					
				case "Legacy Shaders/Bumped Diffuse":
					materials[i].shader = MobileBumpedDiffuseShader;
					break;
					
				case "Legacy Shaders/Bumped Specular":
					materials[i].shader = MobileBumpedSpecularShader;
					break;
			}
		}
	}
}
