/*
 * Declares native entry points in hdKingAPI.dll for adding, modifying, querying, deleting and
 * listing tags. Most operations come in pt3, am3, st3 and ca3 variants that differ only in the
 * property type they take (TagProp, AlarmTagProp, StatsTagProp, CalcTagProp). Every binding uses
 * Cdecl and returns an int status code that the caller must check, since no exception is raised
 * here.
 */
using System;
using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
	/// <summary>
	/// HDTagAdapter.
	/// </summary>
	public class HDTagAdapter
	{					
		#region Tag 管理相关接口-增删改查

		/// <summary>
		/// The new tag's id comes back through tagID, which the native call writes by reference.
		/// tagProp and mask are also passed by reference, and nodeName is marshalled with the
		/// default ANSI string conversion.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int pt3_add_tag(ref TagProp tagProp, ref HDMaskStruct mask, string nodeName, ref uint tagID);

		/// <summary>
		/// Same shape as pt3_add_tag but taking an AlarmTagProp; the st3 and ca3 versions below
		/// differ only in the property type.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int am3_add_tag(ref AlarmTagProp tagProp, ref HDMaskStruct mask, string nodeName, ref uint tagID);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int st3_add_tag(ref StatsTagProp tagProp, ref HDMaskStruct mask, string nodeName, ref uint tagID);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ca3_add_tag(ref CalcTagProp tagProp, ref HDMaskStruct mask, string nodeName, ref uint tagID);

		/// <summary>
		/// The tag is chosen by the id passed by value, while the property value and mask travel by
		/// reference.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int am3_modify_tag_prop(uint tagID, ref AlarmTagProp tagProp, ref HDMaskStruct mask);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int st3_modify_tag_prop(uint tagID, ref StatsTagProp tagProp, ref HDMaskStruct mask);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ca3_modify_tag_prop(uint tagID, ref CalcTagProp tagProp, ref HDMaskStruct mask);

		//delete
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tag3_query_id_by_name(String tagName, ref uint tagID);
		
		/// <summary>
		/// Takes only an id, so a tag known by name is first resolved with tag3_query_id_by_name,
		/// which writes the id into its ref argument.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tag3_delete_tag(uint tagID);

		//query
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int pt3_query_tag_prop(uint tagID, ref TagProp tagProp);
		
		/// <summary>
		/// Fills the caller's AlarmTagProp in place through the ref parameter, like
		/// pt3_query_tag_prop above.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int am3_query_tag_prop(uint tagID, ref AlarmTagProp tagProp);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int st3_query_tag_prop(uint tagID, ref StatsTagProp tagProp);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ca3_query_tag_prop(uint tagID, ref CalcTagProp tagProp);

		//modify
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int pt3_modify_tag_prop(uint tagID, ref TagProp tagProp, ref HDMaskStruct mask);

		//Traverse
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int pt3_query_tags_cond(ref QueryTagPropItemSetStruct qs, ref HDMaskStruct mask, ref IntPtr tagsHandle);

		/// <summary>
		/// The result arrives as an opaque IntPtr written into tagsHandle; nothing in this class
		/// reads or releases it.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int am3_query_tags_cond(ref QueryTagPropItemSetStruct qs, ref HDMaskStruct mask, ref IntPtr tagsHandle);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int st3_query_tags_cond(ref QueryTagPropItemSetStruct qs, ref HDMaskStruct mask, ref IntPtr tagsHandle);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ca3_query_tags_cond(ref QueryTagPropItemSetStruct qs, ref HDMaskStruct mask, ref IntPtr tagsHandle);

		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int pt3_query_tag_type(uint tagID, ref byte tagType);

		/// <summary>
		/// nTagNum is passed by reference so the native side can report a count back. Both arrays
		/// are allocated natively and come back as raw pointers through out parameters.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tag3_query_all_tags_prop(Int64 nTagClassMask, ref int nTagNum, Int64 nPropMask, out IntPtr pPropArray, out IntPtr pErrCodeArray);

		/// <summary>
		/// Takes the pPropArray pointer handed out by tag3_query_all_tags_prop.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tag3_free_all_tags_prop(IntPtr pPropArray);

		/// <summary>
		/// pInfoArray is a raw pointer, so the caller must supply and lay out the buffer.
		/// </summary>
		[DllImport("hdKingAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		public static extern int tag3_query_tags_basic_info_by_name(Int64 nTagClassMask, int nTagNum, IntPtr pInfoArray, ref int errCodes);

		#endregion
	}
}
