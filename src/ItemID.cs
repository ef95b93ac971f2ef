/// <summary>
/// Lists item identifiers, with None as zero; members take consecutive values in declaration order,
/// so inserting or reordering one changes the number of every later item.
/// </summary>
public enum ItemID
{
    None,
    TestDocument,
    Notebook,
    Candle,
    PocketWatch,
    Teapot,
    Blacklight,
    LoveLetter,
    CryptexLock,
    Cassette,
    BlankDocument,
    Dagger,
    CryptexLockUnlocked,
    CryptexLockEnd,
    Map,
    Ring,
    Diary,
    HalfSuperinjunction,
    FullSuperinjunction,
    DiaryPage1,
    LawersDocument,
    MatesPicture,
    Gun,
    CipherDocument,
    GunReceipt,
    StartLetter,
    MidLetter,
    DiaryPage2,
    DiaryPage3,
    DiaryPage4,
    DiaryPage5,
    Photo
}
