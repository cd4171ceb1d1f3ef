/*
 * Declares a delegate that maps a direction flag and a byte buffer to bytes, and a callback
 * interface for slot-numbered state.
 */
namespace GooglePlayGames.BasicApi {
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

    public interface OnStateLoadedListener {
        void OnStateLoaded(bool success, int slot, byte[] data);

        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
            
        void OnStateSaved(bool success, int slot);
    }
}
