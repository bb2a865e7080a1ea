using frame8.Logic.Misc.Other.Extensions;
using System;
using System.Reflection;
using UnityEngine;

namespace frame8.Logic.Misc.Reflection
{
    /// <summary>
    /// Allows you to get a target value at the end of a chain of object field and property, starting from a object instance.
    /// Given a target deep field path (i.e. "MeshRenderer.material.color.r") it will first locate each of the fields and properties that leads to the target,
    /// then you can get the value from any object of the same type where the query stared.
    /// <para> This class is ideal when using reflection. Use <see cref="DeepPropertyGetter"/>, <see cref="DeepPropertyGetter{TR}"/>,  <see cref="DeepPropertyGetter{TN, TR}"/>, 
    /// <see cref="DeepFieldGetter"/>,  <see cref="DeepFieldGetter{TR}"/>,  <see cref="DeepFieldGetter{TN, TR}"/> in order to fast access static strongly typed
    /// fields/properties. </para>
    /// <para> 
    /// Below, consider this chunk of code to be the classes MyClassMVCS_C, MyClassMVCS_M, MyClassMVCS_V and MyClassMVCS_S defined somewhere, 
    /// with the addition of more fields on each one so the deep level is a bit bigger. Consider that these classes extend from MVCSContext so 
    /// they have the field "view". Also that the example will refer to the variable color inside this deep chain of fields. 
    /// <code>
    /// public class MyClassMVCS_C : MVCSContext //this could be, for example, a MonoBehaviour derived class where the MVCSContext will reside
    /// {
    /// public Transform c_transform;
    ///     public MyClassMVCS_M model;
    /// }
    /// 
    /// public class MyClassMVCS_M
    /// {
    ///     public byte m_someByteField;
    ///     public MyClassMVCS_V view;
    /// }
    /// 
    /// public class MyClassMVCS_V : MVCSContext //say that this is a MonoBehaviour, where the View will reside
    /// {
    ///     public Transform v_transform;
    ///     public MyClassMVCS_S colorSelector;
    /// }
    /// 
    /// public class MyClassMVCS_S
    /// {
    ///     public int someValue = 3;
    ///     public ColoRanges colorSelector = new ColoRanges();
    /// 
    ///     [Serializable]
    ///     public class ColoRanges
    ///     {
    ///         public Color colorA;
    ///         public Color colorB;
    ///     }
    /// }
    /// </code>
    /// 
    /// Now lets assume that we have an instance of this object MyClassMVCS_C that will serve as root level to create a full path expresion 
    /// like view.colorSelector.colorSelector.colorB.r to access the r value of the structure Color colorB inside the ColoRanges structure 
    /// inside the field ColorSelector inside the MyClassMVCS_S class, that can be acceded from the a instance of MyClassMVCS_V through the
    /// field "view.colorSelector". This class in this case would be configured like this:
    /// 
    /// <code>
    /// DeepObjectReflector reflector = new DeepObjectReflector("view.colorSelector.colorSelector.colorB.r");
    /// //then, given the reference MyClassMVCS_C c instance:
    /// float value = (float)reflector.GetTargetValue(c); //returns the r value as a float in view.colorSelector.colorSelector.colorB.r expression for the c object.
    /// </code>
    /// 
    /// If we have another instance MyClassMVCS_C same_as_c, with the exactly same type heirarchy (this other instance can have different values), so
    /// then the overall call: 
    /// <code>
    /// float value = (float)reflector.GetTargetValue(same_as_c);
    /// </code>
    /// 
    /// Will execute a bit faster because since this is the same model heirarchy tree, that it has already been inspected once and marked (hence cached within the 
    /// instance of this class). 
    /// </para>
    /// 
    /// </summary>
    public class DeepObjectReflector
    {
        /// <summary>
        /// Create a reflector to get a value located anywhere within a heirarchy of field or properties. A structure like 
        /// obj("view.name.text.datavalue.str").
        /// </summary>
        /// <param name="targetPath">A string that identifies the path to a target value that is nested within a field/property or class type. I.e.: 
        /// "view.name.text.datavalue.str".</param>
        public DeepObjectReflector(string targetPath)
        {
            // Only the path is stored here; reflection runs lazily on the first GetTargetValue
            // call.
            _TargetPath = targetPath;
        }

        public string TargetPath { get => _TargetPath; set => _TargetPath = value; }
        string _TargetPath;

        /// <summary>
        /// Head of a linked chain. The head holds only the root type, and each following node is
        /// one path segment.
        /// </summary>
        DataNode _DataNode;
        class DataNode
        {
            public System.Type type;

            /// <summary>If field: name of the field, if property the name of the property</summary>
            public string name;

            /// <summary>The field info that leads to this data node, it can be null if this data node is a property</summary>
            public FieldInfo fieldInfo = null;
            /// <summary>The property info that leads to this data node, it can be null if this data node is a field.</summary>
            public PropertyInfo propertyInfo = null;

            /// <summary>Called when the field (fieldInfo) or property (propertyInfo) should be called in order to get the value of the field or property held in this particular data node</summary>
            public Func<object, object> GetValueDelegate;
            /// <summary>
            /// null on the last segment, which ends the walk in GetTargetValue.
            /// </summary>
            public DataNode next;

            public object GetFieldValue(object container)
            {
                return fieldInfo.GetValue(container);
            }

            public object GetPropertyValue(object container)
            {
                // Index arguments are null, so only non-indexed properties can be read as
                // segments.
                return propertyInfo.GetValue(container, null);
            }
        }

        void CollectAndCacheDataNodes(Type rootType)
        {
            // "view.colorSelector.colorB.r" splits into four segments that are resolved in order.
            var names = _TargetPath.Split('.');
            int namesCount = names.Length;

            _DataNode = new DataNode();
            _DataNode.type = rootType;

            DataNode node = _DataNode;
            string lastFieldOrPropertyNotFound;

            int i = 0;
            for (; ; )
            {
                lastFieldOrPropertyNotFound = names[i];
                DataNode newNode = new DataNode();
                newNode.name = lastFieldOrPropertyNotFound;
                // Each segment is looked up on the declared type of the previous member, so
                // members found only on a runtime subtype are missed. Fields are tried before
                // properties, and only public members match.
                newNode.fieldInfo = node.type.GetField(lastFieldOrPropertyNotFound); //get the fieldInfo using reflection 
                if (newNode.fieldInfo == null)
                {
                    newNode.propertyInfo = node.type.GetProperty(lastFieldOrPropertyNotFound);
                    if (newNode.propertyInfo == null)
                        break;
                    newNode.type = newNode.propertyInfo.PropertyType;

                    newNode.GetValueDelegate = newNode.GetPropertyValue;
                }
                else
                {
                    newNode.type = newNode.fieldInfo.FieldType;
                    newNode.GetValueDelegate = newNode.GetFieldValue;
                }

                node.next = newNode;
                node = newNode;

                i++;
                if (i >= namesCount) //found all fields and properties
                    return;
            }
            
            // The cache is cleared before throwing, so the next call retries the full lookup.
            _DataNode = null;
            // i is zero-based: a missing "r" in "view.colorB.r" is reported as segment 2.
            throw new UnityException("No field or property found with name " + lastFieldOrPropertyNotFound + " at fieldPath segment " + i + " in class " + node.type.FullName);
        }


        /// <summary>
        /// Gets the value described by this class TargetPath in a model instance value. 
        /// </summary>
        /// <param name="model">The model instance what will be the root the field and property query.</param>
        /// <returns>The value of the target field or property.</returns>
        public object GetTargetValue(object model)
        {
            // A null model throws here, before any cache check.
            Type modelType = model.GetType();

            // The cached chain serves its root type and any subtype of it. Any other type forces a
            // rebuild, so alternating unrelated types rebuild on every call.
            if (_DataNode == null || !_DataNode.type.IsAssignableFrom(modelType)) //rebuild the cache only when the model type doesn't match the cached one
                CollectAndCacheDataNodes(modelType);

            DataNode node = _DataNode;
            object containerObject = model;
            object resp = null;
            // The walk starts past the head, whose only role is to hold the root type.
            while ((node = node.next) != null)
            {
                // A null midway returns null instead of throwing, so this result cannot be told
                // apart from a target whose value is null.
                if (containerObject == null)
                    return null; //mid point references in child levels, but not at the right time are null

                // Value-type members come back boxed, and a struct along the path is read from a
                // copy.
                resp = node.GetValueDelegate(containerObject);
                containerObject = resp;
            }

            return resp; //the value held at the lowest level
        }
    }
}
