/*
 * Holds a name, a link string and a link type as a mutable record behind IFenvitraSentenceLink,
 * where each property reads or writes its backing field directly without validation.
 */
using System;
using Fenvitra.TextToSpeech.Interfaces.General;
using Fenvitra.TextToSpeech.Enums;

namespace Fenvitra.TextToSpeech.General
{
    public class FenvitraSentenceLink : IFenvitraSentenceLink
    {
        private String link = "";
        private String name = "";
        private FenvitraSentenceLinkTypesEnum type = FenvitraSentenceLinkTypesEnum.NotDefined;

        public string Link { get { return link; } set { link = value; } }
        public string Name { get { return name; } set { name = value; } }
        public FenvitraSentenceLinkTypesEnum Type { get { return type; } set { type = value; } }

        /// <summary>
        /// Stores the arguments as given, replacing the field defaults, so a null name or link is
        /// kept unchanged.
        /// </summary>
        public FenvitraSentenceLink(String name, String link, FenvitraSentenceLinkTypesEnum type)
        {
            this.name = name;
            this.link = link;
            this.type = type;
        }
    }
}
