// Layout of the platform tutorial "TutorialPlataforma": the sign panels that ControlePlacas steps
// through, the player with its meters and HUD, and along the way an ultra-processed food, water,
// an in natura food, a processed food and the door, each with a blocking collider past it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using M = Host.Monta;

namespace Host.Cenas
{
    public static class Tutorial
    {
        const int Piso = 8; // the ground's layer, in the player's ground mask

        public static void Registrar()
        {
            Player.Layouts["TutorialPlataforma"] = () =>
            {
                M.Com<gameData>("GameData");

                GameObject canvas = M.Obj("CanvasPlacas");
                ControlePlacas placas = canvas.AddComponent<ControlePlacas>();
                placas.placasTutorial0 = new List<GameObject>
                {
                    Placa(canvas, "placa_boas_vindas"),
                    Placa(canvas, "placa_controles"),
                    Placa(canvas, "placa_alimento"),
                };
                placas.placasTutorial1 = Placa(canvas, "placa_polichinelo");
                placas.placastutorial2 = Placa(canvas, "placa_agua");
                placas.placastutorial3 = Placa(canvas, "placa_depois_agua");
                placas.placastutorial4 = Placa(canvas, "placa_in_natura");
                placas.placastutorial5 = Placa(canvas, "placa_processado");
                placas.buttonPularTutorial = M.Botao("pular_tutorial", canvas);
                M.Texto("texto_pular", placas.buttonPularTutorial.gameObject, "Pular tutorial");

                GameObject hud = M.Obj("HUD");
                GameObject chao = M.Obj("Chao", null, 15, -1, 40, 1);
                chao.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
                chao.layer = Piso;

                GameObject go = M.Obj("Jogador", null, 0, 0);
                go.tag = "Player";
                go.AddComponent<AudioSource>();
                go.AddComponent<Animator>();
                go.AddComponent<Rigidbody2D>();
                PlayerPlatTutorial p = go.AddComponent<PlayerPlatTutorial>();
                p.player = go.transform;
                // The meters balance around 0; the ultra-processed food sets kcal to 100, its top.
                p.kcal = M.Barra("kcal", hud, -100, 100);
                p.hidra = M.Barra("hidratacao", hud, -100, 100);
                p.pa = M.Barra("pressao", hud, -100, 100);
                p.glic = M.Barra("glicemia", hud, -100, 100);
                p.texto_score = M.Texto("pontos", hud);
                p.texto_ultra = M.Texto("ultraprocessados", hud, "0");
                p.texto_agua = M.Texto("agua", hud, "0");
                p.texto_min = M.Texto("in_natura", hud, "0");
                p.texto_pro = M.Texto("processados", hud, "0");
                p.plataforma = 1 << Piso;
                p.pontoColisaoPiso = new Vector2(0, -0.5f); // the player's feet
                p.audioClipShock = Resources.Load<AudioClip>("choque");
                p.audioClipCoin = Resources.Load<AudioClip>("moeda");

                GameObject camera = M.Obj("Main Camera", null, true, "MainCamera");
                camera.AddComponent<Camera>();
                camera.AddComponent<CameraFollow_tutorial>().player = go.transform;

                Comida("ultraprocessado", 3, 38); // Refrigerante
                p.colliderUltra = Barreira("barreira_ultra", 4);
                M.Obj("Agua", null, 6, 0).tag = "Agua";
                p.colliderAgua = Barreira("barreira_agua", 7);
                Comida("in_natura", 9, 17); // Maçã
                p.collierPro = Barreira("barreira_in_natura", 10);
                Comida("processado", 12, 25); // Queijo minas
                p.colliderIn = Barreira("barreira_processado", 13);
                M.Obj("Porta", null, 15, 0).tag = "Porta";
            };
        }

        /// <summary>A sign panel: its art and words were not shipped, so it is a blank text.</summary>
        static GameObject Placa(GameObject canvas, string nome)
        {
            GameObject g = M.Texto(nome, canvas).gameObject;
            g.SetActive(false);
            return g;
        }

        static GameObject Barreira(string nome, float x)
        {
            GameObject g = M.Obj(nome, null, x, 0, 0.5f, 3);
            g.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 3);
            return g;
        }

        /// <summary>A food of the table (item numbered from 1) with its sprite and its name text.</summary>
        static void Comida(string nome, float x, int item)
        {
            GameObject g = M.Obj("alimento_" + nome, null, x, 0);
            g.tag = "Alimento";
            g.AddComponent<SpriteRenderer>();
            Alimento a = g.AddComponent<Alimento>();
            a.item = item;
            a.alimento = g;
            a.descricao = M.Texto("nome_" + nome, g);
        }
    }
}
