/*
 * Static helpers for a Unity client. They cover reading and writing text and PNG files under
 * Application.persistentDataPath, putting textures on sprites, laying out sprites in a row, and
 * formatting Unix seconds and money amounts as strings. They also handle random rolls, creating
 * timer objects from a prefab, driving animations, and persisting XDR messages. The only shared
 * state is m_prefabCTimer, which CreateCTimer loads on first use and reuses afterwards. Most
 * methods that touch files or resources swallow exceptions and report failure by returning null,
 * false or a default object, so callers must check results rather than catch.
 */
using UnityEngine;
using XDR;
using System;
using System.IO;
using System.Text;

/// <summary>
/// @brief	utility library for unity game
/// </summary>

public class CUtility
{
    /// <summary>
    /// Horizontal alignment AlignArray uses to pick the starting x of a row: LEFT starts at the
    /// given x, CENTER half the row's width to its left, RIGHT the full width to its left.
    /// </summary>
    public enum Anchor
    {
        LEFT,	/// left align
        CENTER,	/// middle align
        RIGHT	/// right align
    }

    /// <summary>
    /// Cached timer prefab. CreateCTimer fills it the first time it is called and reuses it after.
    /// If loading fails it stays null, so the next call tries again.
    /// </summary>
    public static UnityEngine.Object m_prefabCTimer = null;


    /// <summary>
    /// @brief	문자열을 파일에 기록합니다
    /// </summary>
    /// <param name="file">	filename to be written </param>
    /// <param name="data"></param>
    public static void WriteFile(string file, string data)
    {
        StreamWriter sw;
        // The path is persistentDataPath joined to file with '/'. file may contain subfolders but
        // they must already exist. Any existing file is deleted first, so the result holds only
        // data. Nothing here catches exceptions, so write errors reach the caller.
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + file);
        if (fileInfo.Exists)
        {
            fileInfo.Delete();
        }
        sw = fileInfo.CreateText();
        sw.Write(data);
        sw.Close();
    }


    /// <summary>
    /// @brief	파일에서 문자열을 읽어옵니다
    /// </summary>
    /// <param name="file">	filename to be read from</param>
    /// <returns> data string </returns>
    public static string ReadFile(string file)
    {
        // Stays null when the file is missing or reading throws, so null means "no data". An empty
        // file gives an empty string instead.
        string s = null;
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + file);
        if (fileInfo.Exists)
        {
            try
            {
                StreamReader sr = File.OpenText(Application.persistentDataPath + "/" + file);
                s = sr.ReadToEnd();
                sr.Close();
            }
            catch (Exception)
            {

            }
        }

        return s;
    }


    /// <summary>
    /// @brief	check file existance
    /// </summary>
    /// <param name="file">	filename to be checked </param>
    /// <returns> true if file exist </returns>
    public static bool IsExistFile(string file)
    {
        // Uses the same persistentDataPath + "/" + file rule as WriteFile and ReadFile, so the
        // same name checks the same file.
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + file);
        return fileInfo.Exists;
    }

    /// <summary>
    /// 카메라 화면상의 정렬점
    /// </summary>
    /// <param name="cam"></param>
    /// <param name="x">0.0f ~ 1.0f (Left->Right)</param>
    /// <param name="y">0.0f ~ 1.0f (Top->Bottom)</param>
    /// <returns></returns>
    public static Vector2 Align2Screen(Camera cam, float x, float y)
    {
        // cam.rect is the camera's normalized viewport. Its origin is scaled to pixels and the
        // fraction of the camera's pixel size is added. Example: rect.x 0.5, Screen.width 800,
        // pixelWidth 400, x 0.5 gives 400 + 200 = 600.
        Vector2 view = new Vector2(cam.rect.x * UnityEngine.Screen.width + cam.pixelWidth * x, cam.rect.y * UnityEngine.Screen.height + cam.pixelHeight * y);
        return view;
    }


    /// <summary>
    /// Fits text into width by measuring the rendered extent from the SpriteText corners. Text that
    /// already fits is left as set.
    /// </summary>
    public static void ApplyEllipsis(SpriteText st, string text, float width)
    {
        st.Text = text;

        if (width < (st.BottomRight.x - st.TopLeft.x))
        {
            // One placeholder glyph is rendered so the measured extent is the width of a single
            // character. The number of characters that fit is then width divided by that. Example:
            // width 100 and a glyph 12 wide give len 8, so 7 characters plus ".." are shown.
            st.Text = "뷁";
            int len = (int)(width / (st.BottomRight.x - st.TopLeft.x));
            st.Text = text.Substring(0, len - 1) + "..";
        }
    }


    /// <summary>
    /// 드래그 추정값
    /// </summary>
    /// <returns></returns>
    public static float GetDragThreshold()
    {
        // Screen.dpi is 0 when the platform cannot report it. A fixed 10-pixel threshold is
        // returned then, and UIManager is not updated.
        if (0 == UnityEngine.Screen.dpi)
        {
            return 10;
        }

        // 25.4 mm per inch divided by 12.7 is 2, so the threshold is the number of pixels in about
        // 2 mm. Example: 326 dpi gives about 25.7 pixels. The value is also stored in
        // UIManager.instance.dragThreshold as a side effect.
        return UIManager.instance.dragThreshold = UnityEngine.Screen.dpi / 12.7f;
    }


    /// <summary>
    /// 255 기준 색상
    /// </summary>
    /// <param name="r"></param>
    /// <param name="g"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static Color GetColor(int r, int g, int b)
    {
        // Maps 0–255 channels to Unity's 0–1 range with no clamping, so 255 gives 1.0 and values
        // outside 0–255 give channels outside 0–1. This overload leaves alpha at Color's default
        // of 1.
        return new Color(r / 255.0f, g / 255.0f, b / 255.0f);
    }
    public static Color GetColor(int r, int g, int b, int a)
    {
        return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
    }


    /// <summary>
    /// 255 기준 색상 문자열
    /// </summary>
    /// <param name="r"></param>
    /// <param name="g"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static string GetColorTag(int r, int g, int b)
    {
        // Builds an inline colour tag with two upper-case hex digits per channel and a fixed
        // opaque alpha. Example: 255, 128, 0 gives "[#FF8000FF]".
        return "[#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + "FF" + "]";
    }
    public static string GetColorTag(int r, int g, int b, int a)
    {
        // Alpha is formatted with "X" rather than "X2", so an alpha below 16 yields a single hex
        // digit (10 gives "A") and the tag is one character shorter than the RGB-only form.
        return "[#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + a.ToString("X") + "]";
    }
    public static string GetColorTag(Color color)
    {
        // Channels are truncated, not rounded: 0.5 becomes 127 (7F), not 128.
        int r = (int)(color.r * 255);
        int g = (int)(color.g * 255);
        int b = (int)(color.b * 255);
        int a = (int)(color.a * 255);

        return "[#" + r.ToString("X2") + g.ToString("X2") + b.ToString("X2") + a.ToString("X") + "]";
    }


    /// <summary>
    /// 객체들을 정렬 후 출력
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="align"></param>
    /// <param name="objs"></param>
    public static void AlignParam(Vector3 pos, Anchor align, params object[] objs)
    {
        // Forwards the params array unchanged, so callers can write pairs inline instead of
        // building an array.
        AlignArray(pos, align, objs);
    }
    /// <summary>
    /// 객체들을 정렬 후 출력
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="align"></param>
    /// <param name="objs"></param>
    public static void AlignArray(Vector3 pos, Anchor align, object[] objs)
    {
        // objs holds pairs: even indexes are the gap before an item (a boxed float or int) and odd
        // indexes are the item. The first pass measures every item and sums gaps and widths into
        // total. The second pass places the items left to right from the start x chosen by align.
        float total = 0;
        float[] widths = new float[objs.Length / 2];

        int i = 0;
        int idx = 0;
        for (; i < objs.Length; i += 2, ++idx)
        {
            // Only an exact SpriteText is measured by its corners. Subclasses of SpriteRoot use
            // their width field. Anything else, including a plain GameObject, counts as zero wide.
            if (objs[i + 1].GetType() == typeof(SpriteText))
            {
                SpriteText st = objs[i + 1] as SpriteText;
                widths[idx] = st.BottomRight.x - st.TopLeft.x;
            }
            else if (objs[i + 1].GetType().IsSubclassOf(typeof(SpriteRoot)))
            {
                SpriteRoot root = objs[i + 1] as SpriteRoot;
                widths[idx] = root.width;
            }
            else
            {
                widths[idx] = 0;
            }

            // A gap is added only when it is a boxed float or int. For any other gap type neither
            // the gap nor that item's width goes into total, although the second pass still
            // advances by the width.
            if (typeof(float) == objs[i].GetType())
            {
                total += (float)objs[i] + widths[idx];
            }
            else if (typeof(int) == objs[i].GetType())
            {
                total += (int)objs[i] + widths[idx];
            }
            else
            {
            }
        }

        // Example: total 100 at pos.x 0 gives a start of 0 for LEFT, -50 for CENTER and -100 for
        // RIGHT.
        float x = 0;
        if (Anchor.LEFT == align)
        {
            x = pos.x;
        }
        else if (Anchor.CENTER == align)
        {
            x = pos.x - total / 2f;
        }
        else if (Anchor.RIGHT == align)
        {
            x = pos.x - total;
        }
        else
        { }

        // x is a running cursor: add the gap, place the item so its left edge falls at x, then add
        // its width. Example: pairs (0, A width 40), (10, B width 30) centred at 0 give total 80,
        // A's left edge at -40, B's at 10, ending at 40.
        int idx2 = 0;
        for (i = 0; i < objs.Length; i += 2, ++idx2)
        {
            if (typeof(float) == objs[i].GetType())
            {
                x += (float)objs[i];
            }
            else if (typeof(int) == objs[i].GetType())
            {
                x += (int)objs[i];
            }
            else
            {
            }

            if (objs[i + 1].GetType() == typeof(SpriteText))
            {
                SpriteText st = objs[i + 1] as SpriteText;
                // The position written depends on the text's own anchor, so the left edge lands on
                // the cursor. Left anchors use x, centre anchors x + width/2, right anchors x +
                // width. y and z are kept.
                if ((st.anchor == SpriteText.Anchor_Pos.Upper_Left) || (st.anchor == SpriteText.Anchor_Pos.Middle_Left) || (st.anchor == SpriteText.Anchor_Pos.Lower_Left))
                {
                    st.transform.position = new Vector3(x, st.transform.position.y, st.transform.position.z);
                }
                else if ((st.anchor == SpriteText.Anchor_Pos.Upper_Center) || (st.anchor == SpriteText.Anchor_Pos.Middle_Center) || (st.anchor == SpriteText.Anchor_Pos.Lower_Center))
                {
                    st.transform.position = new Vector3(x + widths[idx2] / 2f, st.transform.position.y, st.transform.position.z);
                }
                else if ((st.anchor == SpriteText.Anchor_Pos.Upper_Right) || (st.anchor == SpriteText.Anchor_Pos.Middle_Right) || (st.anchor == SpriteText.Anchor_Pos.Lower_Right))
                {
                    st.transform.position = new Vector3(x + widths[idx2], st.transform.position.y, st.transform.position.z);
                }
                else
                { }
            }
            else if (objs[i + 1].GetType().IsSubclassOf(typeof(SpriteRoot)))
            {
                SpriteRoot root = objs[i + 1] as SpriteRoot;
                if ((root.anchor == SpriteRoot.ANCHOR_METHOD.LOWER_LEFT) || (root.anchor == SpriteRoot.ANCHOR_METHOD.MIDDLE_LEFT) || (root.anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT))
                {
                    root.transform.position = new Vector3(x, root.transform.position.y, root.transform.position.z);
                }
                else if ((root.anchor == SpriteRoot.ANCHOR_METHOD.LOWER_CENTER) || (root.anchor == SpriteRoot.ANCHOR_METHOD.MIDDLE_CENTER) || (root.anchor == SpriteRoot.ANCHOR_METHOD.UPPER_CENTER) ||
                    (root.anchor == SpriteRoot.ANCHOR_METHOD.SCALED))
                {
                    root.transform.position = new Vector3(x + widths[idx2] / 2f, root.transform.position.y, root.transform.position.z);
                }
                else if ((root.anchor == SpriteRoot.ANCHOR_METHOD.LOWER_RIGHT) || (root.anchor == SpriteRoot.ANCHOR_METHOD.MIDDLE_RIGHT) || (root.anchor == SpriteRoot.ANCHOR_METHOD.UPPER_RIGHT))
                {
                    root.transform.position = new Vector3(x + widths[idx2], root.transform.position.y, root.transform.position.z);
                }
                else
                { }
            }
            else if (objs[i + 1].GetType() == typeof(GameObject))
            {
                // A GameObject has width 0, so it is put at the cursor and the next item starts at
                // the same x plus its gap.
                GameObject go = objs[i + 1] as GameObject;
                go.transform.position = new Vector3(x, go.transform.position.y, go.transform.position.z);
            }
            else
            {
            }

            x += widths[idx2];
        }
    }


    /// <summary>
    /// 대상의 온라인 이미지를 download 합니다
    /// </summary>
    /// <param name="ss"></param>
    /// <param name="memberNo"></param>
    public static void DownloadPhoto(SimpleSprite ss, UInt64 memberNo, Action<Texture2D> action)
    {
        // A memberNo of 0 skips the download, so action is never invoked in that case.
        if (0 < memberNo)
        {
            Caramel.instance.controller.DownloadPhoto(memberNo, action);
        }
    }
    public static bool SetIconItemTexture(SimpleSprite ss, string name)
    {
        // If the sprite's shared material already shows a texture with this name, nothing is
        // reloaded. This works because the copy made below keeps the source name. The bare
        // mainTexture test uses Unity's object truth check, which is false for missing or
        // destroyed textures.
        if ((null != ss) && (null != ss.renderer)
            && (null != ss.renderer.sharedMaterial)
            && ss.renderer.sharedMaterial.mainTexture
            && (bool)((ss.renderer.sharedMaterial.mainTexture).name == name))
        {
            return true;
        }

        // The loaded asset is instantiated and the copy is put on the sprite. The resource manager
        // entry and the source asset are then released, so only the copy stays alive in the
        // material. Each successful call adds another AutoDestroyMaterial component to the
        // sprite's object.
        Texture2D tex = ResourceManager.GetInstance().LoadHab<Texture2D>(eResourceType.IconItem, name);
        if (null != tex)
        {
            Texture2D buff = GameObject.Instantiate(tex) as Texture2D;
            buff.name = tex.name;

            SetTexture(ss, buff);

            ResourceManager.GetInstance().UnLoadHab(name);

            Resources.UnloadAsset(tex);
            tex = null;

            ss.gameObject.AddComponent<AutoDestroyMaterial>();

            return true;
        }

        return false;
    }
    public static bool SetTexture(SimpleSprite ss, string name)
    {
        // Same load-copy-release pattern as SetIconItemTexture, but from the Texture category.
        // There is no name check and the copy's name is not reset, so every call reloads.
        Texture2D tex = ResourceManager.GetInstance().LoadHab<Texture2D>(eResourceType.Texture, name);
        if (null != tex)
        {
            Texture2D t = GameObject.Instantiate(tex) as Texture2D;
            SetTexture(ss, t);

            ResourceManager.GetInstance().UnLoadHab(name);

            Resources.UnloadAsset(tex);
            tex = null;

            ss.gameObject.AddComponent<AutoDestroyMaterial>();

            return true;
        }

        return false;
    }
    /// <summary>
    /// Resources의 이미지를 불러옵니다
    /// </summary>
    /// <param name="ss"></param>
    /// <param name="path"></param>
    /// <param name="name"></param>
    public static void SetTexture(SimpleSprite ss, string path, string name)
    {
        // Loads from Resources at path/name and casts the result straight to Texture2D before
        // assigning it.
        Texture2D tex = (Texture2D)Resources.Load(path + "/" + name);
        SetTexture(ss, tex);
    }
    /// <summary>
    /// Texture2D를 직접 할당합니다
    /// </summary>
    /// <param name="ss"></param>
    /// <param name="tex"></param>
    public static void SetTexture(SimpleSprite ss, Texture2D tex)
    {
        // renderer.material, unlike sharedMaterial, gives this renderer its own material, so other
        // sprites sharing the material are not changed. The UVs are reset to the whole texture and
        // the size to its pixel size, so the full image shows at native resolution.
        ss.renderer.material.mainTexture = tex;
        ss.SetUVs(new Rect(0, 0, 1, 1));
        ss.SetPixelDimensions(tex.width, tex.height);
    }


    /// <summary>
    /// 경로를 생성합니다
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static bool CreateDirectory(string path)
    {
        // Directory.CreateDirectory also succeeds when the folder already exists, so true means
        // the folder is present. Any exception gives false.
        bool is_success = true;
        try
        {
            /// 디렉토리 가져오기
            Directory.CreateDirectory(path);
        }
        catch (Exception)
        {
            is_success = false;
        }

        return is_success;
    }

    /// <summary>
    /// 폴더/파일 삭제
    /// </summary>
    /// <param name="path">경로</param>
    /// <returns></returns>
    public static bool DeleteFile(string path)
    {
        // File.Delete does not throw for a missing file, so a path that does not exist still
        // returns true. Other errors return false.
        try
        {
            /// 파일 제거
            File.Delete(path);

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// PNG 파일을 씁니다
    /// </summary>
    /// <param name="path">저장 경로</param>
    /// <param name="tex">파일에 쓰려는 텍스쳐</param>
    /// <returns>true/false</returns>
    public static bool PNGWrite(string path, Texture2D tex)
    {
        string filename = Path.GetFileName(path);
        FileStream fs = null;
        bool is_success = false;

        try
        {
            // Encoding happens before the existence check. A null buffer is turned into an
            // exception so it goes through the same cleanup as other failures.
            byte[] buffer = tex.EncodeToPNG();
            if (null == buffer)
            {
                throw new Exception();
            }

            /// 이미 파일이 다운로드 되어 있다면 종료
            FileInfo file_info = new FileInfo(path);
            // An existing file is never overwritten; it is kept and counts as success.
            if (file_info.Exists)
            {
                return true;
            }

            // OpenWrite on a new file starts empty. The stream is closed before success is
            // recorded.
            fs = file_info.OpenWrite();
            if (null == fs)
            {
                throw new Exception();
            }

            fs.Write(buffer, 0, buffer.Length);
            fs.Close();

            is_success = true;
        }
        catch (Exception)
        {
            // On failure the stream is closed first so the following DeleteFile can remove the
            // file at path and not leave a partial PNG.
            if (null != fs)
            {
                fs.Close();
            }

            DeleteFile(path);
        }

        return is_success;
    }

    /// <summary>
    /// PNG 를 로드합니다
    /// </summary>
    /// <param name="path">불러올 file path</param>
    /// <returns>null / Texture2D</returns>
    public static Texture2D PNGRead(string path)
    {
        // Every failure path throws inside the try and ends with null: missing file, short read,
        // LoadImage failing, or a decoded 8x8 image.
        string filename = Path.GetFileName(path);
        FileStream fs = null;
        Texture2D ret_value = null;

        try
        {
            /// 파일이 없으면 종료
            FileInfo file_info = new FileInfo(path);
            if (false == file_info.Exists)
            {
                throw new Exception();
            }

            fs = File.OpenRead(path);
            if (null == fs)
            {
                throw new Exception();
            }

            // The whole file is read in one call, with its length cast to int. Reading fewer bytes
            // than the file length counts as failure.
            byte[] buffer = new byte[file_info.Length];
            int binary_size = fs.Read(buffer, 0, (int)file_info.Length);
            fs.Close();
            if (binary_size != file_info.Length)
            {
                throw new Exception();
            }

            // The starting 18x18 size is only a placeholder. LoadImage resizes the texture to the
            // decoded image's dimensions.
            ret_value = new Texture2D(18, 18, TextureFormat.ARGB32, false, false);
            if (false == ret_value.LoadImage(buffer))
            {
                throw new Exception();
            }

            /// 텍스쳐가 8x8이면 실패로 리턴
            if ((8 == ret_value.width) && (8 == ret_value.height))
            {
                throw new Exception();
            }
        }
        catch (Exception)
        {
            if (null != fs)
            {
                fs.Close();
            }

            if (null != ret_value)
            {
                ret_value = null;
            }
        }

        return ret_value;
    }


    /// <summary>
    /// 객체의 컴포넌트
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    public static T GetComponent<T>(string name) where T : UnityEngine.Component
    {
        // GameObject.Find returns null when no active object has this name, and the next line then
        // throws a NullReferenceException.
        GameObject obj = GameObject.Find(name);
        T component = obj.GetComponent<T>();
        return component;
    }
    /// <summary>
    /// 프리팹의 인스턴스
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public static T Instantiate<T>(UnityEngine.Object prefab) where T : UnityEngine.Component
    {
        // The copy is renamed to the prefab's name, replacing Unity's "(Clone)" suffix, so later
        // lookups by name find it. T may be null if the prefab lacks that component.
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = prefab.name;

        T component = obj.GetComponent<T>();
        return component;
    }
    /// <summary>
    /// 인스턴스
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path">경로</param>
    /// <returns></returns>
    public static T Instantiate<T>(string path) where T : UnityEngine.Component
    {
        // Loads the prefab from Resources on every call; nothing is cached. Setting prefab to null
        // only clears the local variable.
        UnityEngine.Object prefab = Resources.Load(path);
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = prefab.name;

        T component = obj.GetComponent<T>();
        prefab = null;

        return component;
    }
    /// <summary>
    /// 객체의 인스턴스
    /// </summary>
    /// <param name="path">경로</param>
    /// <returns></returns>
    public static GameObject Instantiate(string path)
    {
        UnityEngine.Object prefab = Resources.Load(path);
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = prefab.name;
        prefab = null;

        return obj;
    }


    /// <summary>
    /// 초를 DateTime으로 변환
    /// </summary>
    /// <param name="sec"></param>
    /// <returns></returns>
    public static System.DateTime GetDateTime(long sec)
    {
        // Treats sec as Unix seconds and returns local time. The string formatters below go
        // through it, so their output follows the device's time zone.
        System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        return dt.AddSeconds(sec).ToLocalTime();
    }
    /// <summary>
    /// 현재 시각(초)
    /// </summary>
    /// <param name="utc"></param>
    /// <returns></returns>
    public static long GetTimeNow(bool utc)
    {
        long timeSpan;

        if (utc)
        {
            System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            // With utc true the result is real Unix seconds. Ticks are 100 ns units and the cast
            // drops any fraction of a second.
            timeSpan = System.DateTime.UtcNow.Ticks - dateTime.Ticks;
        }
        else
        {
            // With utc false, local now is measured from a local-kind epoch. The result is Unix
            // seconds shifted by the local offset: on a UTC+9 device it is 32400 larger than the
            // utc result.
            System.DateTime dateTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Local);
            timeSpan = System.DateTime.Now.Ticks - dateTime.Ticks;
        }
        return (long)(new System.TimeSpan(timeSpan)).TotalSeconds;
    }

    /// <summary>
    /// 초를 날짜로 변환, 시각 유지
    /// </summary>
    /// <param name="sec"></param>
    /// <param name="hangeul"></param>
    /// <returns></returns>
    public static string GetYearDate(long sec, bool hangeul)
    {
        return GetYearDate(GetDateTime(sec), hangeul);
    }
    /// <summary>
    /// 초를 날짜로 변환, 시각 유지
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="hangeul"></param>
    /// <returns></returns>
    public static string GetYearDate(System.DateTime dt, bool hangeul)
    {
        string result;
        if (hangeul)
        {
            // The word form leaves month and day unpadded while the slash form pads them to two
            // digits: month 3 becomes "3Month(s) " here and "03" below. "D2" on a four-digit year
            // changes nothing.
            result = dt.Year.ToString("D2") + "Year " + dt.Month + "Month(s) " + dt.Day + "Day(s)";
        }
        else
        {
            result = dt.Year.ToString("D2") + "/" + dt.Month.ToString("D2") + "/" + dt.Day.ToString("D2");
        }

        return result;
    }
    /// <summary>
    /// 초를 날짜로 변환, 시각 유지
    /// </summary>
    /// <param name="sec"></param>
    /// <param name="hangeul"></param>
    /// <returns></returns>
    public static string GetDate(long sec, bool hangeul)
    {
        return GetDate(GetDateTime(sec), hangeul);
    }
    /// <summary>
    /// 초를 날짜로 변환, 시각 유지
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="hangeul"></param>
    /// <returns></returns>
    public static string GetDate(System.DateTime dt, bool hangeul)
    {
        string result;
        if (hangeul)
        {
            // Same month/day rules as GetYearDate, without the year.
            result = dt.Month + "Month(s) " + dt.Day + "Day(s)";
        }
        else
        {
            result = dt.Month.ToString("D2") + "/" + dt.Day.ToString("D2");
        }

        return result;
    }
    /// <summary>
    /// 초를 각 단위를 명시하는 시간으로 변환, 날짜 제외
    /// </summary>
    /// <param name="sec"></param>
    /// <param name="hour24"></param>
    /// <returns></returns>
    public static string GetTimeSec(long sec, bool hour24)
    {
        return GetTimeSec(GetDateTime(sec), hour24);
    }
    /// <summary>
    /// 초를 각 단위를 명시하는 시간으로 변환, 날짜 제외
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="hour24"></param>
    /// <returns></returns>
    public static string GetTimeSec(System.DateTime dt, bool hour24)
    {
        string result;
        if (hour24)
        {
            result = dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
        }
        else
        {
            // 12-hour form subtracts 12 from afternoon hours, so noon shows "PM 00" and 15:00
            // shows "PM 03". Midnight shows "AM 00".
            if (dt.Hour < 12)
            {
                result = "AM " + dt.Hour.ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
            }
            else
            {
                result = "PM " + (dt.Hour - 12).ToString("D2") + ":" + dt.Minute.ToString("D2") + ":" + dt.Second.ToString("D2");
            }
        }

        return result;
    }
    /// <summary>
    /// 초를 각 단위를 명시하는 시간으로 변환, 초 제외
    /// </summary>
    /// <param name="sec"></param>
    /// <param name="hangeul"></param>
    /// <param name="simple"></param>
    /// <param name="h24"></param>
    /// <returns></returns>
    public static string GetTimeMin(long sec, bool hangeul, bool simple, bool h24)
    {
        return GetTimeMin(GetDateTime(sec), hangeul, simple, h24);
    }
    /// <summary>
    /// 초를 각 단위를 명시하는 시간으로 변환, 초 제외
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="hangeul"></param>
    /// <param name="simple"></param>
    /// <param name="h24"></param>
    /// <returns></returns>
    public static string GetTimeMin(System.DateTime dt, bool hangeul, bool simple, bool h24)
    {
        string result;
        // Only hangeul && !simple uses the Hour(s)/Minute(s) words. Every other combination gives
        // "hh:mm". In 12-hour mode, hangeul with simple and the non-hangeul branch produce the
        // same string.
        if (h24)
        {
            if (hangeul && !simple)
            {
                result = dt.Hour.ToString("d2") + "Hour(s) " + dt.Minute.ToString("d2") + "Minute(s)";
            }
            else
            {
                result = dt.Hour.ToString("d2") + ":" + dt.Minute.ToString("d2");
            }
        }
        else
        {
            if (hangeul)
            {
                if (simple)
                {
                    if (dt.Hour < 12)
                    {
                        result = "AM " + dt.Hour.ToString("d2") + ":" + dt.Minute.ToString("d2");
                    }
                    else
                    {
                        // As in GetTimeSec, noon becomes "PM 00" because 12 is subtracted from any
                        // hour of 12 or more.
                        result = "PM " + (dt.Hour - 12).ToString("d2") + ":" + dt.Minute.ToString("d2");
                    }
                }
                else
                {
                    if (dt.Hour < 12)
                    {
                        result = "AM " + dt.Hour.ToString("d2") + "Hour(s) " + dt.Minute.ToString("d2") + "Minute(s)";
                    }
                    else
                    {
                        result = "PM " + (dt.Hour - 12).ToString("d2") + "Hour(s) " + dt.Minute.ToString("d2") + "Minute(s)";
                    }
                }
            }
            else
            {
                if (dt.Hour < 12)
                {
                    result = "AM " + dt.Hour.ToString("d2") + ":" + dt.Minute.ToString("d2");
                }
                else
                {
                    result = "PM " + (dt.Hour - 12).ToString("d2") + ":" + dt.Minute.ToString("d2");
                }
            }
        }

        return result;
    }
    
    #region 백신관련
    public static string IntToBinary(int value)
    {
        // Builds binary digits from the low end, prepending each remainder. Example: 6 gives "0",
        // then "10", then "110". The do-while makes 0 return "0" rather than an empty string.
        string result = string.Empty;

        do
        {
            result = (value % 2) + result;
            value = value / 2;

        } while (value != 0);

        return result;
    }
    #endregion
    
    /// <summary>
    /// 키보드의 자동화전을 금지합니다
    /// </summary>
    public static void LockKeyboardRotation()
    {
        // Clearing all four flags stops the on-screen keyboard from rotating with the device in
        // any orientation.
        TouchScreenKeyboard.autorotateToLandscapeLeft = false;
        TouchScreenKeyboard.autorotateToLandscapeRight = false;
        TouchScreenKeyboard.autorotateToPortrait = false;
        TouchScreenKeyboard.autorotateToPortraitUpsideDown = false;
    }


    /// <summary>
    /// 클릭된 객체
    /// </summary>
    /// <param name="camera"></param>
    /// <returns></returns>
    public static GameObject GetClickedObject(Camera camera)
    {
        RaycastHit hit;
        // The first touch, when there is one, replaces the mouse position, so the same call works
        // on touch devices and in the editor.
        Vector2 mousePos = Input.mousePosition;
        if (0 < Input.touchCount)
        {
            mousePos = Input.GetTouch(0).position;
        }

        Ray ray = camera.ScreenPointToRay(mousePos);
        // Raycast with no distance limit returns the first collider along the ray. null means
        // nothing with a collider was under the pointer.
        if (Physics.Raycast(ray, out hit))
        {
            return hit.collider.gameObject;
        }

        return null;
    }


    /// <summary>
    /// 지정된 영역으로 PackedSprite의 표시방식을 불연속형에서 연속형으로 변경
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="w"></param>
    /// <param name="h"></param>
    public static void SetRect(PackedSprite sprite, int x, int y, int w, int h)
    {
        // x, y, w and h are pixel offsets and sizes relative to the sprite's current UV origin.
        // They are converted to UV units and applied from that origin. Because the current UVs are
        // read first, a second call offsets from the rect set by the first, not from the original
        // frame.
        Rect rect = sprite.GetUVs();
        Vector2 xy = sprite.PixelSpaceToUVSpace(x, y);
        Vector2 wh = sprite.PixelSpaceToUVSpace(w, h);
        sprite.SetUVs(new Rect(rect.x + xy.x, rect.y + xy.y, wh.x, wh.y));
        sprite.SetSize(w, h);
    }
    /// <summary>
    /// 지정된 Animation으로 PackedSprite의 표시방식을 연속형에서 불연속형으로 변경
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="frame"></param>
    public static void SetFrame(PackedSprite sprite, int frame)
    {
        // Playing animation 0 from frame and pausing at once leaves the sprite showing that single
        // frame.
        sprite.PlayAnim(0, frame);
        sprite.PauseAnim();
    }


    /// <summary>
    /// 머니 -> 경/조/억/만 문자열
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static string MoneyToStringHan(long money, bool space = false)
    {
        // Splits money into Korean 10^4-based groups: 10^16, 10^12, 10^8, 10^4 and the remainder
        // below 10^4. Example: 123456789 gives uk 1, man 2345 and end 6789, so the result is
        // "1억2345만6789".
        int gyung = (int)(money / 10000000000000000);
        int jo = (int)(money % 10000000000000000 / 1000000000000);
        int uk = (int)(money % 1000000000000 / 100000000);
        int man = (int)(money % 100000000 / 10000);
        int end = (int)(money % 10000);

        string mStr;
        if (0 == money)
        {
            mStr = "0";
        }
        else
        {
            mStr = string.Empty;
            // blank becomes true after the first printed group, so with space set a single space
            // goes before every later group ("1억 2345만 6789"). Groups that are zero are skipped:
            // 100000000 gives "1억".
            bool blank = false;
            if (0 < gyung)
            {
                if (space)
                {
                    if (blank)
                    {
                        mStr += " ";
                    }
                    blank = true;
                }

                mStr += gyung.ToString() + "경";
            }

            if (0 < jo)
            {
                if (space)
                {
                    if (blank)
                    {
                        mStr += " ";
                    }
                    blank = true;
                }

                mStr += jo.ToString() + "조";
            }

            if (0 < uk)
            {
                if (space)
                {
                    if (blank)
                    {
                        mStr += " ";
                    }
                    blank = true;
                }

                mStr += uk.ToString() + "억";
            }

            if (0 < man)
            {
                if (space)
                {
                    if (blank)
                    {
                        mStr += " ";
                    }
                    blank = true;
                }

                mStr += man.ToString() + "만";
            }

            if (0 < end)
            {
                if (space)
                {
                    if (blank)
                    {
                        mStr += " ";
                    }
                    blank = true;
                }

                mStr += end.ToString();
            }
        }

        return mStr;
    }
    /// <summary>
    /// 머니 -> 123,456,789 문자열
    /// </summary>
    /// <param name="money"></param>
    /// <returns></returns>
    public static string MoneyToStringComma(long money)
    {
        // Works on the plain decimal string from the right. count is the number of characters
        // already passed, and a comma is inserted every third one.
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(money.ToString());

        int count = 0;
        for (int i = stringBuilder.Length; 0 < i; --i)
        {
            // Inserting at i shifts only characters at or after i. Walking downward keeps the
            // indexes still to be visited valid. Example: 1234567 gets a comma at 4, then at 1,
            // giving "1,234,567".
            if ((0 != count) && (0 == count % 3))
            {
                // The digit check stops a comma from going between a leading '-' and the number,
                // so -123 stays "-123".
                if (char.IsDigit(stringBuilder[i - 1]))
                {
                    stringBuilder.Insert(i, ',');
                }
            }

            ++count;
        }

        return stringBuilder.ToString();
    }


    /// <summary>
    /// 범위내의 임의의 값
    /// </summary>
    /// <param name="min">최소치 포함</param>
    /// <param name="max">최대치 제외</param>
    /// <returns></returns>
    public static float Random(float min, float max)
    {
        // Uses Unity's shared random state, so calls in the same frame give independent values.
        return UnityEngine.Random.Range(min, max);
    }
    /// <summary>
    /// 범위내의 임의의 값
    /// </summary>
    /// <param name="min">최소치 포함</param>
    /// <param name="max">최대치 제외</param>
    /// <returns></returns>
    public static int Random(int min, int max)
    {
        // For integers max is excluded: Random(0, 3) returns 0, 1 or 2.
        return UnityEngine.Random.Range(min, max);
    }


    /// <summary>
    /// Yes / No
    /// </summary>
    /// <param name="rate"></param>
    /// <returns></returns>
    public static bool Probability(float rate)
    {
        // rate is a 0–1 fraction. Values outside that range return false rather than being
        // clamped.
        if ((rate < 0.0f) || (1.0f < rate))
        {
            return false;
        }

        // The roll is on a 0–100 scale and compared to rate × 100. Example: rate 0.3 succeeds when
        // the roll is at most 30. Rate 1 always succeeds.
        float select = UnityEngine.Random.Range(0.0f, 100.0f);

        if (select <= (rate * 100.0f))
        {
            return true;
        }

        return false;
    }


    public static Vector2 MiddleCenter2TopLeft(float x, float y, float w, float h)
    {
        // Example: centre x 100 with width 40 gives a left edge of 80. TopLeft2MiddleCenter
        // reverses this.
        return new Vector2(x - w / 2.0f, y - h / 2.0f);
    }
    public static Vector2 TopLeft2MiddleCenter(float x, float y, float w, float h)
    {
        return new Vector2(x + w / 2.0f, y + h / 2.0f);
    }
    public static Vector3 GetCenterPoint(Vector3 v1, Vector3 v2)
    {
        // Midpoint of v1 and v2 on each axis. The y term is written as v1 - half of (v1 - v2),
        // which is the same value.
        return new Vector3(v1.x + (0.5f * (v2.x - v1.x)), v1.y - (0.5f * (v1.y - v2.y)), v1.z + (0.5f * (v2.z - v1.z)));
    }
    public static Vector2 Touch2Screen(Vector2 touch)
    {
        // Unity input positions have y measured up from the bottom. This flips y to measure down
        // from the top. Example: height 480 and y 100 give 380.
        return new Vector2(touch.x, -touch.y + UnityEngine.Screen.height);
    }
    public static Vector2 Mouse2Screen(Vector2 mouse)
    {
        return new Vector2(mouse.x, -mouse.y + UnityEngine.Screen.height);
    }
    public static Vector2 Touch2World(Vector2 touch)
    {
        // Moves y so the top of the screen is 0 and lower points are negative. Example: height 480
        // and y 100 give -380.
        return new Vector2(touch.x, touch.y - UnityEngine.Screen.height);
    }
    public static Vector2 Mouse2World(Vector2 mouse)
    {
        return new Vector2(mouse.x, mouse.y - UnityEngine.Screen.height);
    }
    public static void DrawTexture(float x, float y, Texture tex)
    {
        // OnGUI runs for several event types per frame. Drawing only on Repaint draws the texture
        // once per frame, at its native pixel size.
        if (Event.current.type == EventType.Repaint)
        {
            Rect position = new Rect(x, y, tex.width, tex.height);
            Graphics.DrawTexture(position, tex);
        }
    }
    public static void DrawTexture(Rect rect, Texture tex)
    {
        if (Event.current.type == EventType.Repaint)
        {
            Graphics.DrawTexture(rect, tex);
        }
    }
    public static Vector2 PixelSpaceToUVSpace(Vector2 xy, Vector2 wh)
    {
        // Scales a pixel offset by the texture size: 32, 16 in a 128x64 texture gives 0.25, 0.25.
        // A zero size returns zero instead of dividing by zero.
        if ((0 == wh.x) || (0 == wh.y))
        {
            return Vector2.zero;
        }

        return new Vector2(xy.x / wh.x, xy.y / wh.y);
    }
    public static Vector2 PixelSpaceToUVSpace(int x, int y, int pw, int ph)
    {
        return PixelSpaceToUVSpace(new Vector2(x, y), new Vector2(pw, ph));
    }
    public static Vector2 PixelCoordToUVCoord(Vector2 xy, Vector2 wh)
    {
        if ((0 == wh.x) || (0 == wh.y))
        {
            return Vector2.zero;
        }

        // Divides by size - 1 so the last pixel maps to exactly 1 (127 of 128 gives 1.0). v is
        // flipped so pixel row 0 maps to v = 1.
        return new Vector2(xy.x / (wh.x - 1), 1 - xy.y / (wh.y - 1));
    }
    public static Vector2 PixelCoordToUVCoord(int x, int y, int pw, int ph)
    {
        return PixelCoordToUVCoord(new Vector2(x, y), new Vector2(pw, ph));
    }
    public static void SetBoxCollider(GameObject obj, Vector3 center, Vector3 size)
    {
        // A BoxCollider is added only when the object has no collider at all. If it already has
        // another collider type, the BoxCollider lookup below finds nothing and nothing is
        // changed.
        if (null == obj.collider)
        {
            obj.AddComponent(typeof(BoxCollider));
        }

        if (null != obj.GetComponent<BoxCollider>())
        {
            BoxCollider comp = (BoxCollider)obj.collider;
            comp.size = size;
            comp.center = center;
            // Every box set here becomes a trigger, so it reports overlaps without physical
            // collision.
            comp.isTrigger = true;
        }
        else
        {
        }
    }
    public static Texture2D Texture2D_LoadHab(string name)
    {
        Texture2D tex = null;
        // Loads a texture through the resource manager, instantiates a copy and releases the
        // source. Returns null when the load fails or the asset is not a Texture2D; the source is
        // released in that second case too.
        UnityEngine.Object obj = ResourceManager.GetInstance().LoadHab<UnityEngine.Object>(eResourceType.Texture, name);
        if (null == obj)
        {
        }
        else
        {
            tex = GameObject.Instantiate(obj) as Texture2D;
            if (null == tex)
            {
            }

            ResourceManager.GetInstance().UnLoadHab(name);

            Resources.UnloadAsset(obj);
        }

        return tex;
    }
    public static Texture2D Texture2D_Load(string strTex)
    {
        // Loads from Resources with a Texture2D type filter, so a missing asset or one of another
        // type gives null rather than a cast exception.
        Texture2D tex = (Texture2D)Resources.Load(strTex, typeof(Texture2D));
        if (null == tex)
        {
        }
        return tex;
    }
    public static void Texture2D_Unload(Texture2D tex)
    {
        // Object.Destroy is deferred until the end of the current frame, so the texture can still
        // be used during the rest of this frame.
        Texture2D.Destroy(tex);
    }


    public static UnityEngine.Font LoadFont(string strFont)
    {
        // Same typed Resources load as Texture2D_Load, returning null when no font is found at the
        // path.
        UnityEngine.Font font = (UnityEngine.Font)Resources.Load(strFont, typeof(UnityEngine.Font));
        if (null == font)
        {
        }
        return font;
    }


    public static Color NormalizeColor(byte r, byte g, byte b)
    {
        // Byte channels are already limited to 0–255, so the result always stays within 0–1.
        return new Color(r / 255.0f, g / 255.0f, b / 255.0f);
    }
    public static CTimerCoroutine CreateCTimer()
    {
        CTimerCoroutine timerCoroutine = null;

        // Each step throws on failure so a single catch turns any problem into a null result. Only
        // a successful load is cached in m_prefabCTimer.
        try
        {
            if (null == m_prefabCTimer)
            {
                m_prefabCTimer = Resources.Load("Prefab/prefabCTimer");
                if (null == m_prefabCTimer)
                {
                    throw new Exception("CUtility.CreateCTimer() : Load() failed");
                }
            }

            GameObject obj = GameObject.Instantiate(m_prefabCTimer) as GameObject;
            if (null == obj)
            {
                throw new Exception("CUtility.CreateCTimer() : Instantiate() failed");
            }

            timerCoroutine = obj.GetComponent<CTimerCoroutine>();
            if (null == timerCoroutine)
            {
                throw new Exception("CUtility.CreateCTimer() : GetComponent() failed");
            }

        }
        catch (Exception)
        {
        }

        return timerCoroutine;
    }
    public static CTimerCoroutine CreateCTimer(int id, float period)
    {
        CTimerCoroutine timerCoroutine = CreateCTimer();
        if (null != timerCoroutine)
        {
            // Setting a component's name renames its GameObject, so each timer shows up by id,
            // such as "#TimerCoroutine 3". The id and period fields are filled before the object
            // is returned.
            timerCoroutine.name = "#TimerCoroutine " + id;
            timerCoroutine.m_ID = id;
            timerCoroutine.m_period = period;
        }

        return timerCoroutine;
    }
    public static void PlayRecursively(GameObject gameObject, WrapMode wrapMode)
    {
        // GetComponentsInChildren includes the root itself and, by default, only active children.
        // Each Animation found gets the wrap mode before it plays its default clip.
        Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform transform in transforms)
        {
            if (null != transform.animation)
            {
                transform.animation.wrapMode = wrapMode;
                transform.animation.Play();
            }
        }
    }

    /// <summary>
    /// Low Version에서 Animation.Stop()을 호출하면, 자동으로 TwoD, ThreeD 서브 Transform의 Animation 변수의 Clip이 null로 변경됨
    /// </summary>
    /// <param name="gameObject"></param>
    public static void StopRecursively(GameObject gameObject)
    {
        // Stops every Animation on the root and its active children, matching what PlayRecursively
        // starts.
        Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform transform in transforms)
        {
            if (null != transform.animation)
            {
                transform.animation.Stop();
            }
        }
    }


    public static void SetLocalZPosition(GameObject gameObject, float z)
    {
        // localPosition is a struct property, so the vector is copied, changed and assigned back.
        // Changing a field of the property directly would not compile.
        Vector3 pos = gameObject.transform.localPosition;
        pos.z = z;
        gameObject.transform.localPosition = pos;
    }
    public static void SetLocalYPosition(GameObject gameObject, float y)
    {
        Vector3 pos = gameObject.transform.localPosition;
        pos.y = y;
        gameObject.transform.localPosition = pos;
    }
    public static void SetLocalXPosition(GameObject gameObject, float x)
    {
        Vector3 pos = gameObject.transform.localPosition;
        pos.x = x;
        gameObject.transform.localPosition = pos;
    }
    public static void SetLocalXYPosition(GameObject gameObject, Vector2 xy)
    {
        Vector3 pos = gameObject.transform.localPosition;
        pos.x = xy.x;
        pos.y = xy.y;
        gameObject.transform.localPosition = pos;
    }

    public static void SetZPosition(GameObject gameObject, float z)
    {
        // Same copy-and-assign pattern in world space, so parent transforms affect which local
        // values result.
        Vector3 pos = gameObject.transform.position;
        pos.z = z;
        gameObject.transform.position = pos;
    }

    /// <summary>
    /// 오늘 처음 실행되었는지 확인하여 처음이면 true를 리턴한다.
    /// </summary>
    /// <returns></returns>
    public static bool IsTodayFirst()
    {
        string strToday = System.DateTime.Now.Year.ToString("D4") + System.DateTime.Now.Month.ToString("D2") + System.DateTime.Now.Day.ToString("D2");		/// 년월일의 스트링(QA체크 실수 방지를 위해 변수이름은 오늘로 한다)

        string strDefault = "error";		/// Key에 대한 데이터가 없을 경우 디폴트 값
        string PushKey = "CUtility.IsTodayFirst";		/// 년월일에 대한 PlayerPrefs Key
        // The stored value is the date string from the previous call that returned true, saved
        // under a fixed key.
        string strData = PlayerPrefs.GetString(PushKey, strDefault);		/// 년월일에 대한 PlayerPrefs Data

        // 받아온 데이터가 디폴트 값이면 오늘 처음 실행한 것이다.
        if (strDefault == strData || strToday != strData)
        {
            // The stored date is updated on the first call of each calendar day, so later calls
            // that day return false. Any date that differs, including one after the clock is set
            // back, counts as a new day.
            PlayerPrefs.SetString(PushKey, strToday);	/// 년월일 갱신
            return true;
        }

        return false;
    }


    #region Save&Load
    /// <summary>
    /// 파일에서 메시지 객체 불러오기
    /// </summary>
    /// <typeparam name="T">XDR.IMessage를 상속받은 클래스</typeparam>
    /// <param name="path">파일이 저장되어 있는 위치(패키지를 기준으로 함)</param>
    /// <returns></returns>
    public static T LoadMessageFromFile<T>(string path) where T : XDR.IMessage, new()
    {
        // A new T is returned whether or not loading works, so a missing or unreadable file gives
        // a default message and the caller cannot tell it from a loaded one.
        T requestMessage = new T();
        try
        {
            if (true == File.Exists(path))
            {
                // Open the file, XDR data will be read from this file
                FileStream tempFileOpenStream = new FileStream(path, FileMode.Open);
                BinaryReader tempFileOpenReader = new BinaryReader(tempFileOpenStream);

                // Load and close the file
                requestMessage.Load(tempFileOpenReader);
                // Closing the FileStream is enough; the BinaryReader is never used after Load.
                tempFileOpenStream.Close();
            }
        }
        catch (Exception)
        {
        }
        return requestMessage;
    }

    /// <summary>
    /// 메시지 객체를 파일로 저장
    /// </summary>
    /// <param name="msg">XDR.IMessage를 상속받은 객체</param>
    /// <param name="path">파일이 저장될 위치(패키지를 기준으로 함)</param>
    public static void SaveMessageToFile(XDR.IMessage msg, string path)
    {
        try
        {
            if (true == File.Exists(path))
            {
                // The file is deleted before being created again, and any error is swallowed, so
                // callers get no sign that saving failed.
                File.Delete(path);
            }
            FileStream tempFileOpenStream = new FileStream(path, FileMode.Create);
            BinaryWriter tempFileOpenWriter = new BinaryWriter(tempFileOpenStream);

            // Save and close the file
            msg.Save(tempFileOpenWriter);
            tempFileOpenStream.Close();
        }
        catch (Exception)
        {
        }
    }
    #endregion Save&Load
    
    //진동 유틸리티
    public static void Vibrate()
    {
        // Vibration happens only when the game's vibration option is on.
        if (GameGlobal.optionVibration == true)
        {
            Handheld.Vibrate();
        }
    }

    public static void Change_FishRare_To_StarIndex(int rare, out int starIndex, out int numIndex)
    {
        // Clamps rare to 1–25 and splits it into groups of five: starIndex is the group and
        // numIndex the position within it. Example: rare 13 gives starIndex 2 and numIndex 2. Rare
        // 0 gives 0, 0 and rare 30 gives 4, 4.
        rare = Mathf.Clamp(rare, 1, 25);

        starIndex = (rare - 1) / 5;
        numIndex = (rare - 1) % 5;
    }
}
