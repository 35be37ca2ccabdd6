// Stand-in for Unity's UnityEngine.LayerMask (engine not available here): the project's 32 layer names; a new name takes the next free user layer (8..31).
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
		static readonly string[] _layers = new string[32];

		static LayerMask()
		{
			_names.CopyTo(_layers, 0);
		}

		int _mask;

		public int value { get { return _mask; } set { _mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask._mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m._mask = intVal; return m; }

		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < 32; i++)
				if (_layers[i] == layerName)
					return i;
			// Unlike Unity, whose NameToLayer gives -1 for any name not set up in the project, an
			// unknown name here takes the first empty layer from 8.
			for (int i = 8; i < 32; i++)
				if (_layers[i] == null)
				{
					_layers[i] = layerName;
					return i;
				}
			return -1;
		}

		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? _layers[layer] ?? "" : ""; }

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer != -1)
					mask |= 1 << layer;
			}
			return mask;
		}
	}
}
