// The platform levels "plat1" to "plat4": one layout under the four names (Player1, LogPlat1 and
// PlatFeedBackControl read the scene's name). The player, ground, door and enemies sit under
// ObjetosPlataforma, which the result screen hides; the spawners drop copies of the item prefabs there.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using C = Host.Monta;

namespace Host.Cenas
{
    /// <summary>
    /// Builds a platform level in code and registers the same builder under four scene names, so no
    /// level number is passed to it. Montar creates, in order, the camera, ground, player, door,
    /// enemy pool, obstacle, glow, item prefabs and the two spawners, then the log, checkpoint, HUD
    /// meters and texts, the hidden result screen and the objective panel. References are wired by
    /// hand in both directions where needed, such as player and door, or spawners and log. Item,
    /// Medidor and Botao are small builders for the item prefabs, the HUD meters and labelled
    /// buttons.
    /// </summary>
    public static class Plataforma
    {
        const int Piso = 8; // the ground's layer, in Player1.plataforma

        public static void Registrar()
        {
            // Each name maps to the one Montar delegate.
            foreach (string nome in new[] { "plat1", "plat2", "plat3", "plat4" }) Player.Layouts[nome] = Montar;
        }

        static void Montar()
        {
            C.Com<gameData>("GameData");
            // The follow script is added through C.Com with the "MainCamera" tag, then a Camera
            // and an AudioSource join it on the same object; its player is set once the player
            // exists.
            CameraFollow camera = C.Com<CameraFollow>("Main Camera", null, true, "MainCamera");
            camera.gameObject.AddComponent<Camera>();
            camera.gameObject.AddComponent<AudioSource>();

            GameObject objetos = C.Obj("ObjetosPlataforma");
            GameObject chao = C.Obj("Chao", objetos, 0, -1);
            chao.layer = Piso;
            // The ground is 400 units wide and 1 tall at y = -1, so its top sits at y = -0.5.
            chao.AddComponent<BoxCollider2D>().size = new Vector2(400, 1);

            Player1 p = C.Obj("Jogador", objetos, 0, 0).AddComponent<Player1>();
            p.gameObject.tag = "Player";
            // The Type overload of AddComponent adds the AudioSource, Animator, Rigidbody2D and
            // BoxCollider2D.
            foreach (var t in new[] { typeof(AudioSource), typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D) })
                p.gameObject.AddComponent(t);
            p.player = p.transform;
            // A mask with only the ground's bit set: 1 << 8 = 256.
            p.plataforma = 1 << Piso;
            p.raio = 0.2f; // the foot circle, half a unit below the player, touches the ground's top
            p.pontoColisaoPiso = new Vector2(0, -0.5f);
            p.audioClipShock = Resources.Load<AudioClip>("shock");
            p.audioClipCoin = Resources.Load<AudioClip>("coin");
            camera.player = p.transform;

            // The door stands at x = 40; the door and the player each keep a reference to the
            // other.
            porta porta = C.Obj("Porta", objetos, 40, 0).AddComponent<porta>();
            porta.tag = "Porta";
            porta.gameObject.AddComponent<BoxCollider2D>();
            porta.gameObject.AddComponent<Colisao1>();
            // The magic element is a child of the door, created inactive.
            porta.GOElementoMagico = C.Obj("ElementoMagico", porta.gameObject, false);
            porta.p1 = p;
            p.porta = porta.gameObject;

            // The enemy spawner's pool: three Diabete objects at x = 5, 10 and 15, each inactive,
            // with a sprite and the player, listed in the spawner's diabetes.
            p.instanciadorDiabete = C.Com<InstanciadorDiabetes>("Diabetes", objetos);
            for (int i = 1; i <= 3; i++)
            {
                diabete d = C.Obj("Diabete", p.instanciadorDiabete.gameObject, 5 * i, 0).AddComponent<diabete>();
                d.tag = "Diabete";
                d.gameObject.AddComponent<SpriteRenderer>();
                d.gameObject.SetActive(false);
                d.p1 = p;
                p.instanciadorDiabete.diabetes.Add(d.gameObject);
            }

            // The obstacle stands at x = 20; the glow at (30, 2) gets the two materials loaded
            // from Resources.
            GameObject obstaculo = C.Obj("Obstaculo", objetos, 20, 0);
            obstaculo.tag = "Obstaculo";
            obstaculo.AddComponent<BoxCollider2D>();
            obstaculo.AddComponent<EliminaObjeto>();
            ExampleClass brilho = C.Obj("Brilho", objetos, 30, 2).AddComponent<ExampleClass>();
            brilho.gameObject.AddComponent<SpriteRenderer>();
            brilho.materials = new[] { Resources.Load<Material>("brilho1"), Resources.Load<Material>("brilho2") };

            Alimento alimento = Item<Alimento>("Alimento");
            // The food prefab points at its own object, and its description text is a child of it.
            alimento.alimento = alimento.gameObject;
            alimento.descricao = C.Texto("descricao", alimento.gameObject);
            InstanciadorMago mago = C.Com<InstanciadorMago>("Mago", null, true, "Mago");
            InstanciadorBruxa bruxa = C.Com<InstanciadorBruxa>("Bruxa", null, true, "Bruxa");
            // The two spawners stand on either side at x = -10 and x = 10, at height 4.
            mago.transform.position = new Vector3(-10, 4, 0);
            bruxa.transform.position = new Vector3(10, 4, 0);
            // Both spawners share the food, water, salt and sugar prefabs; only the witch gets the
            // sedentary one.
            mago.alimento = bruxa.alimento = alimento;
            mago.refAgua = bruxa.refAgua = Item<Agua>("Agua");
            mago.refSal = bruxa.refSal = Item<Sal>("Sal");
            mago.refAcucar = bruxa.refAcucar = Item<Acucar>("Acucar");
            bruxa.refSedentario = Item<Sedentario>("Sedentario");

            // The log object is made bare, then its LogPlat1 is fetched back and shared by both
            // spawners and, below, the result screen.
            p.GOLog = C.Obj("Log");
            p.GOLog.AddComponent<LogPlat1>();
            mago.log = bruxa.log = p.GOLog.GetComponent<LogPlat1>();
            CheackPoint cp = C.Com<CheackPoint>("CheackPoint");

            GameObject hud = C.Obj("HUD");
            hud.AddComponent<Canvas>();
            // The first slider of the scene: SliderManager renames the first one it finds.
            C.Com<SliderManager>("SliderManager", hud).sedentario = C.Barra("sedentario", hud, 0, 100, 0);
            // The four meters come from one builder, from -100 to 100 at 0, unlike the sedentary
            // bar's 0 to 100.
            p.kcal = Medidor("kcal", hud);
            p.hidra = Medidor("hidra", hud);
            p.pa = Medidor("pa", hud);
            p.glic = Medidor("glic", hud);
            p.texto_tempo = C.Texto("tempo", hud);
            // TrocaCorTexto sits on the time text and is handed that same text as its marker.
            p.texto_tempo.gameObject.AddComponent<TrocaCorTexto>().marcador = p.texto_tempo;
            // The level's 360 s, as Player1 counts them; under ObjetosPlataforma, which the result screen stops.
            Cronometro cronometro = C.Com<Cronometro>("cronometro", objetos);
            // The counter Text is on the cronometro object itself, not on the HUD.
            cronometro.contador = cronometro.gameObject.AddComponent<Text>();
            cronometro.timeLeft = 360;
            p.texto_score = C.Texto("pontuacao", hud);
            p.texto_min = C.Texto("in_natura", hud);
            p.texto_pro = C.Texto("processados", hud);
            p.texto_ultra = C.Texto("ultraprocessados", hud);
            p.texto_agua = C.Texto("agua", hud);
            p.texto_sal = C.Texto("sal", hud);
            p.texto_acucar = C.Texto("acucar", hud);
            p.texto_sedentario = C.Texto("sedentario", hud);
            p.texto_sono = C.Texto("sono", hud);

            // The result screen starts inactive with no parent; its script gets the platform root,
            // both spawners (the wizard in instanciadorAstutor), the player, the log and the
            // checkpoint.
            p.GOTelaFeed = C.Obj("TelaFeed", null, false);
            p.GOTelaFeed.AddComponent<Canvas>();
            p.GOTelaFeed.AddComponent<AudioSource>();
            PlatFeedBackControl f = p.GOTelaFeed.AddComponent<PlatFeedBackControl>();
            f.GOObjetosPlataforma = objetos;
            f.instanciadorAstutor = mago;
            f.instanciadorBruxa = bruxa;
            f.player = p;
            f.log = mago.log;
            f.cp = cp;
            f.audioClipPalmas = Resources.Load<AudioClip>("palmas");
            f.audioClipGrilo = Resources.Load<AudioClip>("grilo");
            // Two panels under the screen: Inventario, with the title, the passed and failed
            // images and the button to the performance panel; Desempenho, with the platform and
            // performance texts.
            f.GOInventario = C.Obj("Inventario", f.gameObject);
            f.txtTitulo = C.Texto("titulo", f.GOInventario);
            f.personagen = new[] { C.Com<Image>("personagem_passou", f.GOInventario), C.Com<Image>("personagem_falhou", f.GOInventario) };
            f.botaoSairInv = Botao("ver_desempenho", f.GOInventario, "Ver desempenho");
            f.GODesempenho = C.Obj("Desempenho", f.gameObject);
            f.txtPlataforma = C.Texto("plataforma", f.GODesempenho);
            f.infotxt = C.Texto("desempenho", f.GODesempenho);
            // Start reads this button's label while the performance panel is still hidden, and an
            // inactive child is not found: the two buttons sit on the screen itself.
            f.botaoSairDesempenho = Botao("continuar", f.gameObject, "");
            f.botaoIrParaMenu = Botao("menu", f.gameObject, "Menu");

            // The objective panel shows "Objetivo da fase", and its "Jogar" button goes in field
            // b.
            ObjetivoDaFase objetivo = C.Com<ObjetivoDaFase>("Objetivo");
            objetivo.text = C.Texto("objetivo", objetivo.gameObject, "Objetivo da fase");
            objetivo.b = Botao("jogar", objetivo.gameObject, "Jogar");
        }

        /// <summary>An item prefab: its tag, its sprite's renderer and its script.</summary>
        static T Item<T>(string tag) where T : Component
        {
            // One string serves as the object's name and its tag; the sprite renderer goes on
            // before the script.
            GameObject g = C.Prefab(C.Obj(tag, null, true, tag));
            g.AddComponent<SpriteRenderer>();
            return g.AddComponent<T>();
        }

        /// <summary>A meter from -100 to 100 at 0, with its background that AlertaVu turns red.</summary>
        static Slider Medidor(string nome, GameObject hud)
        {
            Slider s = C.Barra(nome, hud, -100, 100, 0);
            // The alert background is a child of the slider, named for it, such as "alerta_kcal"
            // for the kcal meter.
            GameObject fundo = C.Obj("alerta_" + nome, s.gameObject);
            fundo.AddComponent<Image>();
            fundo.AddComponent<AudioSource>();
            fundo.AddComponent<AlertaVu>();
            return s;
        }

        static Button Botao(string nome, GameObject pai, string rotulo)
        {
            Button b = C.Botao(nome, pai);
            // The label is a child Text named after the button, such as "rotulo_jogar" showing
            // "Jogar".
            C.Texto("rotulo_" + nome, b.gameObject, rotulo);
            return b;
        }
    }
}
