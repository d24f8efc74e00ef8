/*
 * Holds five parallel string tables, one per language, and a static field, cur_text, through which
 * callers read the current language's text. SetLanguage compares the device's system language code
 * with four exact locale strings and points cur_text at the matching table. When none match, it
 * leaves English in place. Every table is read at the same index, so all the arrays must keep the
 * same length (47 entries) and the same order. An entry added to only one table would shift or
 * break lookups in the others. Text read before SetLanguage runs comes from the English table.
 */
using System;

namespace Rebel
{
    /// <summary>
    /// Holds only static members, so no instance is needed and every caller shares one current
    /// language selection.
    /// </summary>
    public class textdefs
    {
        /// <summary>
        /// Reference layout for all tables, 47 entries: 0 and 1 are the two long help pages, 2 to 4
        /// the three game-mode descriptions, 5 to 15 the main, sound and control menu labels, 16 to
        /// 27 the game-over, pause and score-screen labels, 28 and 29 stash and best score, 30 to
        /// 39 the power-up screen, 40 to 43 jumpsuits and 44 to 46 game modes. Runs of \n inside an
        /// entry separate paragraphs, so one element holds a whole page. The + joins only split the
        /// source and still form one element.
        /// </summary>
        public static string[] text_en = new string[] {
        "Being a prisoner of war sucks.\n\n\n\nBut sometimes, just sometimes, your enemy is just stupid enough to let you escape.\n" +
        "\nArmed to the teeth with no weapons whatsoever, how will you evade your captors? Impossible maybe? Not when your enemy is as dimwitted as this mob!" +
        "\n\n\n\nDodge and weave the incoming barrage. Draw their fire causing them to destroy themselves. Help them work their way through their whole army." ,
        "Collect the booty, be on the run longer and generally cause more destruction to boost your Stash." +
        "\n\n\n\nUse your Stash to buy useful Power Ups to help evade capture." +
        "\n\n\n\nAnd to unlock new challenges in the different Game Modes.",

        "Survival: The enemy are happily destroying themselves."
        ,"Blue vs Red: The Blues can only destroy the Reds. And Vice Versa."
        ,"Two Turrets: The Reds cant destroy the Turrets."

        ,"Play"
        ,"Help"
        ,"Sound Options"
        ,"Controls"
        ,"Sfx Volume"
        ,"Music Volume"
        ,"Tilt Control Off-On"
        ,"Tilt Sensitivity"
        ,"Tap to centralize tilt response when at a comfortable angle"
        ,"Virtual Pad DeadZone"
        ,"Virtual Pad Sensitivity"
        ,"Game Over - Recaptured"
        ,"Game Paused"
        ,"Resume Game"
        ,"Restart"
        ,"Quit"
        ,"Score"
        ,"On the run for"
        ,"Secs"
        ,"Time Stash Bonus"
        ,"Score Stash Bonus"
        ,"Stash Collected"
        ,"Total Stash Bonus"

        ,"Stash"
        ,"Best Score"

        ,"Power Ups"
        ,"Armour"
        ,"Run Faster"
        ,"Booty"
        ,"Bullet Time"
        ,"Decoy"
        ,"Drag a Power Up onto your Stash to buy."
        ,"Drag a Power Up onto one of the three Slots to equip."
        ,"Tap a Power Up to use."

        ,"Change Power Up Load Out"

        ,"Choose Jumpsuit"
         ,"Drag a Jumpsuit onto your Stash to buy."
        ,"Drag a Jumpsuit onto the Slot to wear."
        ,"Jumpsuits"

        ,"Choose Game Mode"
        ,"Drag a Game Mode onto your Stash to buy."
        ,"Game Modes"};




        /// <summary>
        /// German table, selected for "de-DE" only. Index 5 "Spielen" lines up with "Play" in the
        /// English table. Entries 42 and 43 hold the two halves of one sentence, and the count
        /// still comes to 47, so entries 44 to 46 keep their game-mode meanings.
        /// </summary>
        public static string[] text_de = new string[] {
        "Als Kriegsgefangener fühlt man sich ausgelaugt.\n\n\n\nAber manchmal ist der Feind dumm genug, dich fliehen zu lassen.\n" +
        "Er ist bis an die Zähne bewaffnet, wie willst du deinen Gefangenenwärtern ohne Waffen entkommen? Vielleicht unmöglich? " +
        "Nicht, wenn der Feind so beschränkt ist wie dieser Mob!" +
        "\n\n\n\nWeiche dem ankommenden Sperrfeuer aus. Ziehe das Feuer so, dass sie sich selbst zerstören. Hilf ihnen dabei, ihren Weg durch ihre ganze Armee zu machen." ,

        "Sammel die Beute ein, die länger unterwegs ist und im Allgemeinen mehr Zerstörung verursacht, um dein Versteck zu verstärken." +
        "\n\n\nNutze dein Versteck, um mehr nützliche Verstärkungen zu kaufen, um dem Gefangenenwärter zu entkommen." +
        "\n\n\n\nUnd um neue Herausforderungen in den verschiedenen Spielarten freizugeben.",

        "Überleben: Der Feind zerstört sich Gott sei Dank selber."
        ,"Blau gegenüber Rot: Die Blauen können nur die Roten zerstören. Und umgekehrt."
        ,"Zwei Geschütztürme: Die Roten können Geschütztürme nicht zerstören."

        ,"Spielen"
        ,"Hilfe"
        ,"Sound-Optionen"
        ,"Steuerung"
        ,"SFX-Lautstärke"
        ,"Musik-Lautstärke"
        ,"Tilt Steuerung Ein/Aus"
        ,"Tilt Empfindlichkeit"
        ,"Zapfe, um die Tilt-Reaktion zu zentralisieren, wenn sie bei einem komfortablen Winkel liegt"
        ,"Virtuelle Pad Tote Zone"
        ,"Virtuelle Pad Empfindlichkeit"
        ,"Spielende - wieder gefangen"
       ,"PAUSE"
       ,"Spiel fortsetzen"
        ,"Erneut starten"
        ,"Spiel verlassen"
       ,"Punkte"
        ,"Auf der Flucht für"
        ,"Sekunden"
        ,"Zeit Bonus"
        ,"Punktezahl Bonus"
        ,"Eingesammelt"
        ,"Gesamter Bonus"

       ,"Schatzkiste"
        ,"Beste Punktzahl"

       ,"Verstärkungen"
       ,"Bewaffnung"
        ,"Schneller laufen"
        ,"Beute"
       ,"Geschosszeit"
   ,"Ködern"
       ,"Ziehen einer Verstärkung in dein Schatzkiste, zum Kaufen."
        ,"Ziehen einer Verstärkung auf einen der drei Schlitze zur Ausrüstung."
        ,"Zapfe eine Verstärkung zum Gebrauch an."

        ,"Änderung der Verstärkung"

       ,"Wähle Overall"
        ,"Ziehe einen Overall in dein Schatzkiste, zum Kaufen."
       ,"Ziehe einen Overall auf den Schlitz, um einen Overall zu tragen."
       ,"Overalls"

         ,"Wähle die Spielart"
        ,"Ziehe eine Spielart in dein Schatzkiste, um sie zu kaufen."
         ,"Spielarten"
    };


        /// <summary>
        /// Spanish table, selected for "es-ES" only. Entry 0 puts five \n before its last paragraph
        /// where English uses four, so paragraph spacing can differ between languages while the
        /// indices do not. Entry 44, the game-mode screen title, reads the same as entry 46.
        /// </summary>
        public static string[] text_es = new string[] {
        "Ser prisionero de guerra no mola nada.\n\n\n\nPero a veces, tu enemigo es tan estúpido como para dejarte escapar.\n"+
        "Aunque, sin armas de ningún tipo, ¿cómo puedes escapar de tus captores? ¿Te parece imposible? " +
        "¡Para nada! Sobre todo si tu enemigo es tan tonto como esta banda." +
        "\n\n\n\n\nEsquiva y burla el bombardeo enemigo. Desvía su fuego y que acabe con ellos mismos. " +
        "Haz que se vayan abriendo paso a través de todo su propio ejército.",

        "Recoge el botín, prolonga tu huída durante más tiempo y provoca una mayor destrucción general para aumentar tu Alijo." +
        "\n\n\nEmplea tu Alijo para comprar útiles Poderes que te ayuden a evitar que te capturen."+
        "\n\n\n\nTambién sirve para desbloquear nuevos retos en los diferentes Modos de juego.",

        "Supervivencia: el enemigo se está destruyendo a sí mismo tranquilamente."
        ,"Azul contra Rojo: los azules solo pueden destruir a los rojos y viceversa."
        ,"Dos torretas: los rojos no pueden destruir las torretas."

        ,"Jugar"
        ,"Ayuda"
        ,"Opciones de sonido"
        ,"Controles"
        ,"Volumen de los efectos"
        ,"Volumen de la música"
        ,"Control de inclinación Encendido-Apagado"
        ,"Sensibilidad de inclinación"
        ,"Pulsa para centralizar la respuesta de inclinación cuando estés en un ángulo cómodo"
        ,"Zona muerta del teclado virtual"
        ,"Sensibilidad del teclado virtual"
        ,"Game Over - Capturado"
      ,"Partida en pausa"
      ,"Reanudar juego"
        ,"Reiniciar"
        ,"Salir del juego"
      ,"Puntuación"
        ,"En la huída durante"
        ,"segundos"
        ,"Bonificación de tiempo"
        ,"Bonificación de puntuación"
        ,"Alijo acumulado"
        ,"Bonificación total"

      ,"Tesoro"
      ,"Mejor puntaje"

      ,"Poderes"
      ,"Coraza"
        ,"Correr más deprisa"
        ,"Botín"
      ,"Efecto bala"
      ,"Señuelo"
      ,"Arrastra un Poder hasta tu Tesoro para comprarlo."
        ,"Arrastra un Poder hasta uno de los tres Espacios para dotarte de él."
        ,"Pulsa sobre un Poder para utilizarlo."

        ,"Cambia la Selección de Poderes"

      ,"Elige un traje"
         ,"Arrastra un traje hasta tu Tesoro para comprarlo."
        ,"Arrastra un traje hasta tu Espacio para ponértelo."
         ,"Trajes"

         ,"Modos de juegos"
        ,"Arrastra un Modo de juego hasta tu Tesoro para comprarlo."
         ,"Modos de juegos"};



        /// <summary>
        /// French table, selected for "fr-FR" only, so other French locales fall back to English.
        /// Entry 0 continues after a space instead of the \n\n used in English, so the page layout
        /// comes from the text itself while index 0 still holds the first help page.
        /// </summary>
        public static string[] text_fr = new string[] {
        "Être prisonnier de guerre n’a rien de drôle.\n\n\n\nMais parfois, votre ennemi est assez stupide pour vous laisser vous échapper. " +
        "Sans aucune arme pour vous défendre, comment échapperez-vous à vos ravisseurs armés jusqu’aux dents ? " +
        "Cela vous paraît impossible ? Pas quand votre ennemi est attardé comme celui-ci !" +
        "\n\n\n\n\nPréparez-vous à vous faufiler à travers la pluie de balle de vos adversaires. Arrangez-vous pour qu'ils se détruisent les uns les autres. " +
        "Frayez-vous un chemin à travers leur armée toute entière.",

        "Ramassez le butin, survivez le plus longtemps possible et causez encore plus de destruction pour remplir votre Réserve." +
        "\n\n\nPuis utilisez-la pour acheter des améliorations utiles afin d’éviter d’être capturé."+
        "\n\n\n\nEt pour débloquer de nouveaux défis dans les différents Modes de Jeu.",

        "Survie : Les ennemis s'entretuent gaiement."
        ,"Bleus vs. Rouges : Les Bleus ne peuvent détruire que les Rouges. Et vice-versa."
        ,"Deux Tourelles : Les Rouges ne peuvent pas détruire les Tourelles."

        ,"Jouer"
        ,"Aide"
        ,"Options de son"
        ,"Commandes"
        ,"Volume effets spéciaux"
        ,"Volume musique"
        ,"Commande par inclinaison Désactivée-Activée"
        ,"Sensibilité d’inclinaison"
        ,"Tapotez l’écran pour centraliser la réaction d’inclinaison lorsque l’angle vous convient"
        ,"Pad virtuel Zone Morte"
        ,"Sensibilité du pad virtuel"
        ,"Jeu terminé - Vous avez été recapturé"
      ,"Pause"
      ,"Reprendre"
      ,"Recommencer"
      ,"Quitter"
      ,"Score"
      ,"En cavale depuis"
      ,"secondes"
      ,"Bonus de temps"
      ,"Bonus de points"
      ,"Butin de la Réserve"
      ,"Bonus total"

      ,"Trésor"
      ,"Meilleur score"

      ,"Améliorations"
      ,"Armure"
      ,"Accélération"
      ,"Butin"
      ,"Temps mort"
      ,"Leurre"
      ,"Faites glisser une Amélioration vers votre Trésor pour l’acheter."
      ,"Faites glisser une Amélioration vers l’un des trois emplacements pour l’équiper."
       ,"Tapotez une Amélioration pour l’utiliser."

       ,"Modifier le chargement d’amélioration"

      ,"Choisir la Combinaison"
      ,"Faites glisser une combinaison vers votre Trésor pour l’acheter."
      ,"Faites glisser une Combinaison vers l'Emplacement pour la porter."
      ,"Combinaisons"

      ,"Modes de Jeu"
      ,"Faites glisser un Mode de Jeu vers votre Trésor pour l’acheter."
      ,"Modes de Jeu"};



        /// <summary>
        /// Italian table, selected for "it-IT" only. Entry 1 ends with the lowercase continuation
        /// "e ad aprirti…". The comma before "Sopravvivenza" starts index 2, so the table still
        /// lines up entry for entry with the others despite the different line breaks.
        /// </summary>
        public static string[] text_it = new string[] {
        "Essere un prigioniero di guerra è estremamente faticoso.\n\n\n" +
        "Tuttavia, a volte, ma solo a volte, il nemico è abbastanza stupido da lasciarti scappare. " +
        "Armato di tanta buona volontà ma senza alcun tipo di arma, come riuscirai a sfuggire al controllo dei tuoi carcerieri e a evadere? " +
        "È forse impossibile? No, se il tuo nemico è scemo come questo branco di caproni!" +
        "\n\n\n\nEvadi e sfuggi allo sbarramento del nemico. Fai in modo che il loro stesso fuoco li distrugga e che indietreggino con tutto il loro esercito.",

        "Prendi il bottino, nasconditi più a lungo e causa maggiore distruzione per rendere più sicuro il tuo rifugio." +
        "\n\n\nUtilizza il tuo rifugio per ottenere utili power-up che possono aiutarti a evitare la cattura" +
        "\n\n\n\ne ad aprirti nuove sfide nelle varie modalità di gioco."
        ,"Sopravvivenza: i nemici si stanno felicemente distruggendo da soli."
        ,"Blu contro Rossi: i Blu possono distruggere solo i Rossi, e viceversa."
        ,"Due torrette: i Rossi non possono distruggere le Torrette."

        ,"Gioca"
        ,"Guida"
        ,"Opzioni audio"
        ,"Comandi"
        ,"Volume effetti"
        ,"Volume musica"
        ,"Tilt Control attivato/disattivato"
        ,"Sensibilità del tilt"
        ,"Sfiorare per centralizzare la reazione del tilt quando ci si trova a un’angolazione agevole"
        ,"Punto morto del pad virtuale"
        ,"Sensibilità del pad virtuale"
        ,"Fine del gioco – Nuova cattura"
      ,"Gioco in pausa"
      ,"Riprendi gioco"
      ,"Ricomincia"
      ,"Esci dalla partita"
      ,"Punteggio"
      ,"In fuga per"
      ,"secondi"
      ,"Bonus periodo"
      ,"Bonus punteggio"
      ,"Rifugi ottenuti"
      ,"Totale bonus"

      ,"Tesoro"
      ,"Punteggio migliore"

      ,"Power-up"
      ,"Armatura"
      ,"Velocità"
      ,"Bottino"
      ,"Bullet time"
      ,"Trappola"
      ,"Trascina un power-up nel Tesoro per acquistarlo."
      ,"Trascina un power-up in uno dei tre slot per aggiungerlo al tuo arsenale."
      ,"Sfiora un power-up per utilizzarlo."

      ,"Modifica il loadout power-up"

      ,"Seleziona una tuta"
      ,"Trascina una tuta nel Tesoro per acquistarla."
      ,"Trascina una tuta nello slot per indossarla."
      ,"Tute"

      ,"Modalità di gioco"
      ,"Trascina una modalità di gioco nel Tesoro per acquistarla."
      ,"Modalità di gioco"
        };


        /// <summary>
        /// Holds a reference to one of the five arrays, not a copy. For example, after German is
        /// chosen, cur_text[5] reads "Spielen". Starting as text_en gives English for any locale
        /// that SetLanguage does not match and for any read made before it runs.
        /// </summary>
        public static string[] cur_text = text_en;

        /// <summary>
        /// Compares the full locale string exactly, so "de-DE" selects German while "de-AT" or
        /// "en-US" leave the current table unchanged. The tests are separate ifs rather than
        /// else-ifs, but one string can equal at most one of the four codes, so at most one
        /// assignment happens per call. Nothing here resets to English, so the fallback relies on
        /// cur_text still being text_en when no code matches.
        /// </summary>
        public static void SetLanguage()
        { 
            // Example: for "it-IT" the first three tests fail and the fourth assigns text_it,
            // after which cur_text[6] is "Guida".
            if (Sce.PlayStation.Core.Environment.SystemParameters.Language == "de-DE")
                cur_text = text_de;

            if (Sce.PlayStation.Core.Environment.SystemParameters.Language == "es-ES")
                cur_text = text_es;

            if (Sce.PlayStation.Core.Environment.SystemParameters.Language == "fr-FR")
                cur_text = text_fr;

            if (Sce.PlayStation.Core.Environment.SystemParameters.Language == "it-IT")
                cur_text = text_it;
        }
    }
}
