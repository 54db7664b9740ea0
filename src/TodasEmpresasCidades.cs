using UnityEngine;



public class TodasEmpresasCidades : MonoBehaviour {
	
	/// <summary>
	/// Plain data records for city and company lists; nothing here fills them.
	/// </summary>
	public class tCidades{
		public int id;
		public string nomeCidade;
		public string nomeEmpresa;
		public int tipoEmpresa;
		public int idEmpresa;
	};
	
	
	
	
	public class tEmpresas{
		public int id;
		public string nomeEmpresa;
		public string tipoEmpresa;
	};
	
	public class tCargas{
		
	};

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
