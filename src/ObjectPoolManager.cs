using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// Quản lí việc khởi tạo các Object cần dùng nhiều lần và phải lưu trữ lại cho việc sử dụng sau.
/// Sử dụng kĩ thuật Object Pool.
/// </summary>
public class ObjectPoolManager : Singleton<ObjectPoolManager>
{
    /// <summary>
    /// ObjectPoolType enum type
    /// </summary>
    private readonly int _numberObjectPoolType = System.Enum.GetNames(typeof(ObjectPoolType)).Length;

    /// <summary>
    /// Danh sách các Object trong nhóm đang có thể sử dụng.
    /// Available means can use in the future.
    /// </summary>
    private readonly List<List<GameObject>> _listPoolAvailable = new List<List<GameObject>>();

    /// <summary>
    /// Danh sách các Object trong nhóm đang sử dụng.
    /// </summary>
    private readonly List<List<GameObject>> _listPoolUsed = new List<List<GameObject>>();

    /// <summary>
    /// Khởi tạo. Đồng thời khởi tạo số lượng pool mỗi loại.
    /// </summary>
    protected ObjectPoolManager()
    {
        // One list per enum member. Pools are indexed by the enum's integer value, so values must
        // run from 0 with no gaps.
        for (var i = 0; i < _numberObjectPoolType; i++)
        {
            var temp = new List<GameObject>();
            _listPoolAvailable.Add(temp);

            temp = new List<GameObject>();
            _listPoolUsed.Add(temp);
        }
    }

    /// <summary>
    /// Kiểm tra pool xem đang có Object rỗi nào không.
    /// </summary>
    /// <param name="type"> Kiểu pool. Xem enum ObjectPoolType.</param>
    /// <returns></returns>
    private bool CheckExist(ObjectPoolType type)
    {
        var listAvailables = _listPoolAvailable[(int)type];
        if (listAvailables.Count <= 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Lấy một Object rỗi trong pool lên sử dụng. 
    /// Chú ý phải AddObjectToAvailable lại khi không sử dụng Object trong pool nữa.
    /// </summary>
    /// <param name="type"> Loại pool, xem enum ObjectPoolType </param>
    /// <returns>GameObject tại pool trống</returns>
    public GameObject GetObjectInPool(ObjectPoolType type)
    {
        if (CheckExist(type))
        {
            // object đâng rỗi
            var listAvaiables = _listPoolAvailable[(int)type];

            // lấy object tại vị trí đầu tiên.
            var outObj = listAvaiables[0];
            // xóa element thứ nhất trong mảng này.
            listAvaiables.Remove(outObj);

            // thêm nó vào trong mảng used.
            var listUsed = _listPoolUsed[(int)type];
            listUsed.Add(outObj);

            // The null check is bypassed by the unconditional SetActive below, so a destroyed
            // pooled object throws here.
            if (outObj != null)
            {
                if (!outObj.activeSelf)
                    outObj.SetActive(true);
            }
            outObj.SetActive(true);

            return outObj;
        }
        return null;
    }

    /// <summary>
    /// Lấy một Object rỗi trong pool lên sử dụng. 
    /// </summary>
    /// <param name="type">Loại của pool, xem enum ObjectPoolType</param>
    /// <param name="isUseImmediate">
    ///     Set isUseImmediate bằng false nếu bạn không muốn dùng nó ngay. 
    ///     Trả về bằng false lúc click mà trong pool sử dụng đang có object đến khi gọi callback.
    ///     Nếu bạn set isUseImmediate thành true bạn cần gọi lại hàm add pool trả lại object nếu không sử dụng.
    /// </param>
    /// <returns>GameObject rỗi hoặc null</returns>
    public GameObject GetObjectInPool(ObjectPoolType type, bool isUseImmediate)
    {
        if (CheckExist(type))
        {
            // object đâng rỗi
            var listAvaiables = _listPoolAvailable[(int)type];
            var objectout = listAvaiables[0];

            // Peek mode: returns the first idle object without moving or activating it, so the
            // same object can be returned again.
            if (!isUseImmediate)
            {
                return objectout;
            }
            // xóa element thứ nhất trong mảng này.
            listAvaiables.Remove(objectout);

            // thêm nó vào trong mảng used.
            var listUsed = _listPoolUsed[(int)type];
            listUsed.Add(objectout);

            objectout.SetActive(true);

            return objectout;
        }
        return null;
    }

    /// <summary>
    /// Add lại vào pool available phục vụ sử dụng sau này trong tương lai.
    /// </summary>
    /// <param name="obj">GameObject đang sử dụng muốn trả lại pool</param>
    /// <param name="type">Loại của pool ObjectPoolType</param>
    public void AddObjectToAvailable(GameObject obj, ObjectPoolType type)
    {
        // Reparents to the pool and deactivates. Returning an object twice adds it to the idle
        // list twice.
        obj.transform.SetParent(gameObject.transform);
        obj.SetActive(false);
        var objAvailables = _listPoolAvailable[(int)type];
        objAvailables.Add(obj);

        var listUseds = _listPoolUsed[(int)type];
        listUseds.Remove(obj);
    }

    /// <summary>
    /// The number of the object not be used list in pool.
    /// </summary>
    /// <param name="type"> Kiểu của pool, xem enum</param>
    /// <returns></returns>
    public int NumberObjectPoolWithType(ObjectPoolType type)
    {
        var number = _listPoolAvailable[(int)type];

        return number.Count;
    }

    /// <summary>
    /// Clear cache.
    /// </summary>
    public void ClearCache()
    {
        for (var i = 0; i < _listPoolUsed.Count; i++)
        {
            var listGameObject = _listPoolUsed[i];
            for (var j = 0; j < listGameObject.Count; j++)
            {
                var go = listGameObject[j];
                if (go != null)
                {
                    DestroyImmediate(go, true);
                }
            }
            // erase
            listGameObject.Clear();
        }

        for (var i = 0; i < _listPoolAvailable.Count; i++)
        {
            var listGameObject = _listPoolAvailable[i];
            for (var j = 0; j < listGameObject.Count; j++)
            {
                var go = listGameObject[j];
                if (go != null)
                {
                    DestroyImmediate(go, true);
                }
            }
            // erase
            listGameObject.Clear();
        }
    }
}
