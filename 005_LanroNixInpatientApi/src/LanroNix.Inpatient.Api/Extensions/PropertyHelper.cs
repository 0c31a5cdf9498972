/*
 * Copies values between objects by reflection, matching public properties by name and requiring
 * identical property types. The two-argument VeriAktar fills an existing target. The
 * single-argument overload creates a new T1 and fills it the same way. ListVeriAktar applies the
 * first overload to each list item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace LanroNix.Inpatient.Api.Extensions
{
    public static class PropertyHelper
    {
        public static void VeriAktar<T1, T2>(T1 aHedef, T2 aKaynak)
        {
            if (aHedef == null || aKaynak == null)
            {
                return;
            }

            // Runtime types are read, not T1/T2, so properties declared only on derived types are
            // matched too.
            PropertyInfo[] pis = aHedef.GetType().GetProperties();
            PropertyInfo[] pik = aKaynak.GetType().GetProperties();
            foreach (PropertyInfo lHedefPro in pis)
            {
                PropertyInfo lKaynakPro = pik.FirstOrDefault(p => p.Name == lHedefPro.Name);
                // A target property with no same-named source property, or a different type such
                // as int against int?, keeps its current value.
                if (lKaynakPro != null && lKaynakPro.PropertyType.Equals(lHedefPro.PropertyType))
                {
                    lHedefPro.SetValue(aHedef, lKaynakPro.GetValue(aKaynak, null));
                }
            }
        }

        public static T1 VeriAktar<T1, T2>(T2 aKaynak)
            where T1 : new()
        {
            var aHedef = new T1();
            // A null source still yields a default-constructed T1.
            if (aKaynak == null)
            {
                return aHedef;
            }

            PropertyInfo[] pis = aHedef.GetType().GetProperties();
            PropertyInfo[] pik = aKaynak.GetType().GetProperties();
            foreach (PropertyInfo lHedefPro in pis)
            {
                PropertyInfo lKaynakPro = pik.FirstOrDefault(p => p.Name == lHedefPro.Name);
                if (lKaynakPro != null && lKaynakPro.PropertyType.Equals(lHedefPro.PropertyType))
                {
                    lHedefPro.SetValue(aHedef, lKaynakPro.GetValue(aKaynak, null));
                }
            }
            return aHedef;
        }

        public static List<T1> ListVeriAktar<T1, T2>(List<T2> aKaynak)
            where T1 : new()
        {
            List<T1> aHedef = new List<T1>();
            // A null list makes ToList throw; an empty list yields an empty result.
            List<T2> lKaynak = aKaynak.ToList();
            foreach (var item in lKaynak)
            {
                T1 lHedef = new T1();
                VeriAktar(lHedef, item);
                aHedef.Add(lHedef);
            }

            return aHedef;
        }
    }
}
