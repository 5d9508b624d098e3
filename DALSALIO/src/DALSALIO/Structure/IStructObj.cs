/*
 * Base contract for structural objects: an ID, GUID, name and dummy flag, plus serialization,
 * disposal and deletion.
 */
using System;

namespace DALSALIO.Structure
{
    public interface IStructObj : System.Runtime.Serialization.ISerializable, IDisposable
    {
        int ID { get; set; }
        bool deleteObj();
        bool deleteObj(bool removeHigher);
        Guid Uuid { get; set; }
        string Name { get; set; }
        bool Dummy { get; set; }
    }
}
