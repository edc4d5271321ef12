using System;

namespace SOLDANEX.String
{
    /// <summary>
    /// Holds only static members, so every caller reads the same Idioma.
    /// </summary>
    public class Textos
    {
        //PARA SABER QUE IDIOMA ESTA UTILIZANDO PARA PONER LOS TEXTOS DE ACUERDO
        public static string Idioma = "";


        /// <summary>
        /// Returns the privacy notice for the current Idioma, one fixed string per case, with
        /// paragraphs separated by "\r\n\r\n".
        /// </summary>
        public static string Privacidad()
        {
            // Every branch, including default, assigns this variable, so the return below compiles
            // without an initial value.
            string lenguaje;
            switch (Idioma)
            {
                // Only the en-US and pt-BR texts begin with a line break, so they render one line
                // lower than the other languages.
                case "en-US":
                    lenguaje = "\r\nAPP completely free for your convenience. \r\n\r\nThis App will not save or use sends data to our company. \r\n\r\nYour details will be in your phone only and does not sync with any database online. Just some information will change when a new update is in the Store.\r\n\r\n";
                    break;

                case "pt-BR":
                    lenguaje = "\r\nAPP completamente livre para sua conveniência. \r\n\r\nEste aplicativo não irá salvar ou uso envia dados para nossa empresa. \r\n\r\nOs seus dados estarão em seu telefone e não apenas sincronizar com qualquer banco de dados online. Apenas algumas informações vai mudar quando uma nova atualização está na Store.\r\n\r\n";
                    break;

                case "it-IT":
                    lenguaje = "APP completamente gratuito per la vostra convenienza.\r\n\r\nQuesta applicazione non salverà o l'uso invia i dati alla nostra azienda.\r\n\r\nI vostri dati saranno nel telefono solo e non la sincronizzazione con qualsiasi database online. Solo qualche informazione cambierà quando un nuovo aggiornamento in Store.\r\n\r\n";
                    break;

                // The fr-FR and de-DE texts end with a single line break rather than two, so they
                // leave less space after the last paragraph.
                case "fr-FR":
                    lenguaje = "APP entièrement gratuit pour votre commodité.\r\n\r\nCe soft ne sera pas enregistré ou utilisation envoie des données à notre société.\r\n\r\nVos coordonnées seront dans votre téléphone uniquement et ne se synchronise pas avec toute base de données en ligne. Juste quelques informations vont changer lorsqu'une nouvelle mise à jour se trouve dans le Store.\r\n";
                    break;

                case "de-DE":
                    lenguaje = "APP kostenlos zur Verfügung.\r\n\r\nDiese App wird nicht gespeichert oder Verwendung sendet Daten an unser Unternehmen.\r\n\r\nIhre Daten werden in Ihrem Telefon nur und wird nicht mit jeder Datenbank online synchronisiert. Nur ein paar Informationen ändern, wenn ein neues Update im Speicher ist.\r\n";
                    break;

                //Default
                default:
                    // Reached for any Idioma outside the five listed cultures.
                    lenguaje = "APP completamente GRATIS para su comodidad.\r\n\r\nÉsta APP no guarda ni envía datos para uso de nuestra compañía.\r\n\r\nTus datos solo estarán en tu teléfono y no tiene sincronización con ninguna base de datos en internet. Solo se cambiará alguna información cuando se encuentre una nueva actualización en la tienda de tu celular.  \r\n\r\n";
                    break;
            }

            return lenguaje;
        }

        /// <summary>
        /// Returns the terms-of-use text with the same five cases and the same Spanish fallback as
        /// Privacidad, so adding a language means adding a case to both switches to keep the two
        /// texts in the same language.
        /// </summary>
        public static string TerminosUso()
        {
            string lenguaje;
            switch (Idioma)
            {
                case "en-US":
                    lenguaje = "This APP has evangelistic purposes, use it freely and share it with your family and friends. \r\n\r\nMake your suggestions for this APP, write to the support email with suggestions or changes. \r\n\r\nIt is very important to us your rate and comment on windows store, this helps us improve and create more and better applications. \r\n\r\nI appreciate your corrections in the translation of this application. Thank you very much.\r\n\r\n\r\n";
                    break;

                case "pt-BR":
                    lenguaje = "Este app fins evangelísticos, usá-lo livremente e compartilhar com sua família e amigos. \r\n\r\nFaça suas sugestões para este APP, escreva para o e-mail de apoio com sugestões ou alterações. \r\n\r\nÉ muito importante para nós a sua taxa e comentar sobre vitrines, isso nos ajuda a melhorar e criar mais e melhores aplicações. \r\n\r\nAgradeço suas correções na tradução desta aplicação. Muito obrigado !\r\n\r\n";
                    break;

                case "it-IT":
                    lenguaje = "Questa applicazione ha fini di evangelizzazione, usarlo liberamente e condividere con la famiglia e gli amici. \r\n\r\nCrea il tuo suggerimento per questa APP, scrivete alla mail di supporto con suggerimenti o modifiche. \r\n\r\nE 'molto importante per noi la vostra votare e commentare sul vetrine dei negozi, questo aiuta a migliorare e creare nuovi e migliori applicazioni. \r\n\r\nApprezzo le correzioni nella traduzione di questa applicazione. Grazie mille !\r\n\r\n";
                    break;

                case "fr-FR":
                    lenguaje = "Ce soft a des fins évangélisation, utilisez-le librement et partager avec votre famille et vos amis.\r\n\r\nFaire vos suggestions pour cette APP, écrivez à l'email de soutien avec des suggestions ou des modifications.\r\n\r\nIl est très important pour nous votre taux et commentaire sur windows store, cela nous aide à améliorer et à créer des applications plus et mieux.\r\n\r\nJ'apprécie vos corrections dans la traduction de cette demande. Merci beaucoup.\r\n\r\n";
                    break;

                case "de-DE":
                    lenguaje = "Diese APP hat evangelistischen Zwecke können Sie es frei und teilen Sie sie mit Ihrer Familie und Freunden.\r\n\r\nMachen Sie Ihre Anregungen für diese APP zu, schreiben Sie an die Unterstützung per e-Mail mit Anregungen oder Änderungen.\r\n\r\nEs ist sehr wichtig für uns Ihre bewerten und kommentieren auf Windows-Lager, das hilft uns zu verbessern und mehr und bessere Anwendungen zu erstellen.\r\n\r\nIch schätze Ihre Korrekturen in der Übersetzung dieser Anwendung. Vielen Dank.\r\n\r\n";
                    break;

                //Default
                default:
                    lenguaje = "Ésta APP tiene fines evangelizadores, úsala libremente y compártela con tu familia y amigos. \r\n\r\nSiéntase en libertad de hacernos sus sugerencias para esta APP, Escríbanos al correo de soporte con sus aportes o modificaciones.\r\n\r\nEs muy importante para nosotros tu calificación y tus comentarios en la tienda de tu dispositivo, ésto nos ayuda a mejorar y a hacer mas y mejores aplicaciones. \r\n\r\nCalifica a Conciencia. MUCHAS GRACIAS !\r\n\r\n";
                    break;
            }

            return lenguaje;
        }

        /// <summary>
        /// FOOTER TEXTO
        /// </summary>
        public static string Footer()
        {
            // Start year of the range, kept as text so it can be compared with the current year's
            // string form.
            string texto = "2014";

            // When the current year differs from the start year, texto becomes the start year plus
            // " - ", and the result reads start, dash, current year. When they are equal, texto is
            // cleared so the year appears only once.
            if (DateTime.Now.Year.ToString() != texto)
            {
                texto += " - ";
            }
            else
            {
                texto = "";
            }
            // Every branch returns the same expression, so the footer is identical whatever Idioma
            // holds.
            switch (Idioma)
            {
                case "en-US":
                    return "Valdavo.example © " + texto + DateTime.Now.Year;
                case "pt-BR":
                    return "Valdavo.example © " + texto + DateTime.Now.Year;
                case "it-IT":
                    return "Valdavo.example © " + texto + DateTime.Now.Year;
                case "fr-FR":
                    return "Valdavo.example © " + texto + DateTime.Now.Year;
                case "de-DE":
                    return "Valdavo.example © " + texto + DateTime.Now.Year;
                //Default
                default:
                    return "Valdavo.example © " + texto + DateTime.Now.Year;


            }
        }

    }
}
