/*
 * Holds data for freight setup and has no runtime logic, since Start and Update are empty. A city
 * lists loading companies and unloading companies, and each company lists cargo types. A cargo
 * type carries a class number, several cargo names and an image. The top-level arrays hold trucks,
 * cities, cargo names per trailer kind and company names.
 */
using UnityEngine;

public class Auto_Fretes : MonoBehaviour
{
    public MCaminhoes[] caminhoes;
    public bool[] caminhoesDisponiveis;

    public MCidades[] cidades;
    public bool[] cidadesDisponiveis;
    public string cidadeAtual;
    public string[] cargasGraneleiro;
    public string[] cargasCacamba;
    public string[] cargasBau;
    public string[] cargasCarregaTudo;
    public string[] cargasCarroceriaAberta;
    public string[] cargasTanqueCombustivel;
    public string[] cargasVasoPressao;
    public string[] cargasVidro;
    public string[] cargasSiloCimento;

    public string[] empresas;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Serializable lets Unity show and save these nested instances inside the inspector arrays
    /// above.
    /// </summary>
    [System.Serializable]
    public class MCaminhoes
    {
        public int id;
        public Sprite fotoCaminhao;
        public int classe;
        public string nomeCaminhao;
    }

    [System.Serializable]
    public class MCidades
    {
        public int idCidade;
        public string nomeCidade;
        public string estadoCidade;
        public MEmpresaCarga[] empresasCarga;
        public MEmpresaDescarga[] empresasDescarga;
    }

    /// <summary>
    /// Unlike MEmpresaDescarga, this stores a loading-place name instead of an idDescarga number.
    /// </summary>
    [System.Serializable]
    public class MEmpresaCarga
    {
        public int idEmpresa;
        public string nomeEmpresa;
        public MTipoCarga[] tipoCargas;
        public string nomeLocalCarga;
    }

    [System.Serializable]
    public class MTipoCarga
    {
        public int idTipoCarga;
        public int classe;
        /// <summary>
        /// One cargo type can carry several cargo names.
        /// </summary>
        public string[] nomeCarga;
        public Sprite imgCarga;

    }

    [System.Serializable]
    public class MEmpresaDescarga
    {
        public int idEmpresa;
        public string nomeEmpresa;
        public MTipoCarga[] tipoCargas;
        public int idDescarga;
    }
}
