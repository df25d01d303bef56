/*
 * Creates one material per shader name on first request and reuses it afterward. Dispose destroys
 * every cached material and empties the cache. Calling Get after that builds fresh materials.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
	public sealed class MaterialFactory : IDisposable
	{
		private Dictionary<string, Material> m_Materials;

		public MaterialFactory()
		{
			m_Materials = new Dictionary<string, Material>();
		}

		public Material Get(string shaderName)
		{
			Material material;

			if (!m_Materials.TryGetValue(shaderName, out material))
			{
				Shader shader = Shader.Find(shaderName);

				if (shader == null)
				{
					// A shader name that cannot be found throws instead of caching anything, so a
					// later call will look for it again.
					throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));
				}

				material = new Material(shader)
				{
					name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
					hideFlags = HideFlags.DontSave
				};

				m_Materials.Add(shaderName, material);
			}

			return material;
		}

		public void Dispose()
		{
			var enumerator = m_Materials.GetEnumerator();

			while (enumerator.MoveNext())
			{
				var material = enumerator.Current.Value;
				GraphicsUtils.Destroy(material);
			}

			m_Materials.Clear();
		}
	}
}
