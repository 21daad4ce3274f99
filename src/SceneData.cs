/*
 * ScriptableObject asset holding two serialized lists of records, each addressing one field
 * through a GameObject full path, a component type name and a field name. ValueData stores the
 * value as text with a type tag, while ReferenceData names another GameObject path and component
 * type instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


	public class SceneData : ScriptableObject
    {
        /// <summary>
        /// Each string matches the Name of its .NET or Unity type, e.g. typeof(float).Name is
        /// "Single".
        /// </summary>
        public const string TYPE_GAMEOBJECT = "GameObject";
        public const string TYPE_STRING = "String";
        public const string TYPE_INT32 = "Int32";
        public const string TYPE_SINGLE = "Single";
        public const string TYPE_BOOLEAN = "Boolean";
        public const string TYPE_VECTOR2 = "Vector2";
        public const string TYPE_VECTOR3 = "Vector3";
        public const string TYPE_ENUM = "Enum";

        [Serializable]
        public abstract class AbsData
        {
            public string gameObjectFullPath;
            public string componentType;
            public string fieldName;
        }

        [Serializable]
        public class ValueData : AbsData
        {
            public string valueType;
            public string valueStr;
        }

        [Serializable]
        public class ReferenceData : AbsData
        {
            public string refGameObjectFullPath;
            public string refComponentType;
        }

        public List<ValueData> valueDatas;
        public List<ReferenceData> refDatas;
    }
