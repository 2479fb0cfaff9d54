// Layout of the CSV table tool's demo: an input field, an output text and a Generate button.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using C = Host.Monta;

namespace Host.Cenas
{
    public static class Extras
    {
        public static void Registrar()
        {
            Player.Layouts["C2TDemo"] = () =>
            {
                C2TDemo demo = C.Com<C2TDemo>("C2TDemo");
                demo.csv = Resources.Load<TextAsset>("ciclos");
                demo.input = C.Com<InputField>("Input", demo.gameObject);
                demo.output = C.Texto("Output", demo.gameObject);
                C.Botao("Generate", demo.gameObject, demo, "Generate");
            };
        }
    }
}
