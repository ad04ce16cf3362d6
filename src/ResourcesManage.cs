using UnityEngine;
/// <summary>
/// 资源管理类
/// 读取本地资源
/// </summary>
public class ResourcesManage : SingleClass<ResourcesManage>
{
    /// <summary>
    /// 一般方式加载
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path"></param>
    /// <param name="assetName"></param>
    /// <returns></returns>
    public T loadAsset<T>(string path, string assetName) where T : Object
    {
        // path and assetName are joined with no separator, so path must end in '/', as in
        // "Windows/".
        string assetPath = string.Format("{0:s}{1:s}", path, assetName);
        return Resources.Load<T>(assetPath);
    }
}
