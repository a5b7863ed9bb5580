namespace PrineVia.Core;

public enum LangCodeEnum
    {
        /// <summary>
        /// Hebrew
        /// </summary>
        Hebrew = 1,
        /// <summary>
        /// English
        /// </summary>
        English = 3,
        /// <summary>
        /// Polish
        /// </summary>
        Polish = 5,
        /// <summary>
        /// English UK
        /// </summary>
        English_UK = 8,
        /// <summary>
        /// German
        /// </summary>
        German = 9,
        /// <summary>
        /// Danish
        /// </summary>
        Danish = 11,
        /// <summary>
        /// Norwegian
        /// </summary>
        Norwegian = 12,
        /// <summary>
        /// Italian
        /// </summary>
        Italian = 13,
        /// <summary>
        /// Hungarian
        /// </summary>
        Hungarian = 14,
        /// <summary>
        /// Simplified Chinese
        /// </summary>
        Simplified_Chinese = 15,
        /// <summary>
        /// Dutch
        /// </summary>
        Dutch = 16,
        /// <summary>
        /// Finnish
        /// </summary>
        Finnish = 17,
        /// <summary>
        /// Greek
        /// </summary>
        Greek = 18,
        /// <summary>
        /// Portuguese
        /// </summary>
        Portuguese = 19,
        /// <summary>
        /// Swedish
        /// </summary>
        Swedish = 20,
        /// <summary>
        /// French
        /// </summary>
        French = 22,
        /// <summary>
        /// Spanish
        /// </summary>
        Spanish = 23,
        /// <summary>
        /// Russian
        /// </summary>
        Russian = 24,
        /// <summary>
        /// Spanish LA
        /// </summary>
        Spanish_LA = 25,
        /// <summary>
        /// Czech
        /// </summary>
        Czech = 26,
        /// <summary>
        /// Slovak
        /// </summary>
        Slovak = 27,
        /// <summary>
        /// Korean
        /// </summary>
        Korean = 28,
        /// <summary>
        /// Brazilian Portuguese
        /// </summary>
        Portuguese_BR = 29,
        /// <summary>
        /// Japanese
        /// </summary>
        Japanese = 30,
        Turkish = 31,
        /// <summary>
        /// Arabic
        /// </summary>
        Arabic = 32,
        /// <summary>
        /// Traditional Chinese
        /// </summary>
        Traditional_Chinese = 35,
    }
