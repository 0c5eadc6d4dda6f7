using System;
using System.IO;

namespace Prueba_2_netframe
{
    class Program
    {
        static void Main(string[] args)
        {
            string pathFolder;
            string fileName = Environment.MachineName + "*.xml"; //Busca archivo que contenga el Nombre de la Maquina

            pathFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)+@"\Siemens\Openscape\dlc"; //Busca guarda y abre el path

            DirectoryInfo dirinfo = new DirectoryInfo(pathFolder);
            if (!dirinfo.Exists)
            { Console.WriteLine("\nEl directorio no exite"); } //si el path no existe lanza mensaje
            else
            {
                FileInfo[] files = dirinfo.GetFiles(fileName); //Crea FileInfo con el archivo correcto
                foreach (FileInfo fi in files)
                {
                    try
                    {
                        if (fi.Length < 100000 && fi.IsReadOnly == false && fi.Exists == true) //verifica tamaño de archivo, que no esta en solo lectura y que existe el archivo.
                        {
                            string text = File.ReadAllText(fi.FullName);
                            if (text.IndexOf("<Item name=\"dls-addr\">sbc.ucaas.carrier.example</Item>") >= 0)
                            {
                                text = text.Replace("<Item name=\"dls-addr\">sbc.ucaas.carrier.example</Item>", "<Item name=\"dls-addr\">dls01.ucaas.carrier.example</Item>");
                                text = text.Replace("<Item name=\"dls-addr-mirror\">sbc.ucaas.carrier.example</Item>", "<Item name=\"dls-addr-mirror\">dls01.ucaas.carrier.example</Item>");
                                File.WriteAllText(fi.FullName, text);
                                Console.WriteLine("\n Se reemplazo el nombre DNS del DLS");
                            }
                            else
                                Console.WriteLine("\nLa direccion del DLS es correcta");
                        }
                    }
                    catch (Exception)
                    { Console.WriteLine("Error no se pudo abrir el archivo"); }
                }
            }
        }
    } 
}
