namespace CalveDor
{
    // emotion parameter for an image, same as sbyte
    public enum Emotions
    {
        /// <summary>
        /// Values start at 1, so zero stays free for "unset", which GetSpeakerEmotion maps to
        /// Neutral.
        /// </summary>
        Neutral = 1,
        Angry,
        Happy,
        Wondering,
        Surprised,
        Sad,
    };
}
