using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Takes a byte array plus a flag indicating whether to encrypt or decrypt the
    /// contents and returns the result as a byte array.  This is as simple an encryption
    /// abstraction as possible.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
