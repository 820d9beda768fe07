/*
 * Drives Module1's low-level helpers against raw memory: string compare and search, a growable
 * handle vector, tree headers, handle slots, INI profile reads and the exit-function list. Each
 * test lays its structures out by hand in Native blocks and reads the results back through fixed
 * byte offsets, which assume 4-byte pointers and handles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another, so no other test's Module1 allocations
    /// can land between the tree clear and its reuse checks.
    /// </summary>
    [Collection("Module1 heap")]
    public unsafe class Module1RuleTests
    {
        /// <summary>
        /// Implements both shortcut RPC interfaces so that one object type can go into either a
        /// remote-site or a control-site handle.
        /// </summary>
        class Rpc : WriteLogRemoteControlShortcuts.IRemoteSiteShortcutRpc, WriteLogRemoteControlShortcuts.IControlSiteShortcutRpc
        {
        }

        [Fact]
        public void StringsCompareByContentAndLengthAndFindFromAnOffset()
        {
            std.NarrowString* shortText = Native.String("CQ TEST");
            std.NarrowString* longText = Native.String("CQ TEST CQ TEST DE K1ABC");
            Assert.Equal(0, Module1.CompareCString(shortText, Native.CString("CQ TEST")));
            Assert.True(Module1.CompareCString(shortText, Native.CString("CQ TESTS")) < 0);
            Assert.True(Module1.CompareCString(longText, Native.CString("CQ A")) > 0);
            Assert.Equal(0, Module1.CompareStrings(longText, Native.String("CQ TEST CQ TEST DE K1ABC")));
            Assert.Equal(3u, Module1.FindCStringFrom(shortText, Native.CString("TEST"), 0));
            // From offset 4 the first TEST at index 3 is skipped and the second is found at 11.
            // The short text has no match left, giving uint.MaxValue, and an empty needle matches
            // at the offset itself.
            Assert.Equal(11u, Module1.FindCStringFrom(longText, Native.CString("TEST"), 4));
            Assert.Equal(uint.MaxValue, Module1.FindCStringFrom(shortText, Native.CString("TEST"), 4));
            Assert.Equal(2u, Module1.FindCStringFrom(shortText, Native.CString(""), 2));
        }

        [Fact]
        public void AHandleVectorGrowsByHalfAndKeepsItsHandlesInOrder()
        {
            byte* vector = Native.Block(12);
            var targets = new List<Rpc>();
            long slot = 0;
            for (int i = 0; i < 7; i++)
            {
                targets.Add(new Rpc());
                Module1.StoreRemoteSiteRpc(Module1.AllocEmptyRemoteSiteRpcHandle((RemoteSiteRpcHandle*)&slot), targets[i]);
                Module1.AppendHandle((HandleVector*)vector, (RemoteSiteRpcHandle*)&slot);
                // The slot's handle is freed after each append, so the vector must hold its own
                // copy.
                Module1.FreeRemoteSiteRpcHandle((RemoteSiteRpcHandle*)&slot);
            }
            int begin = *(int*)vector;
            Assert.Equal(7 * 4, *(int*)(vector + 4) - begin);
            // Growing by half, but at least by one, gives capacities 1, 2, 3, 4, 6 and then 9 over
            // seven appends.
            Assert.Equal(9 * 4, *(int*)(vector + 8) - begin);
            // Capacity plus half, 9 + 4 = 13, covers a request for 10. It falls short of 20, so 20
            // is used.
            Assert.Equal(13u, Module1.ComputeHandleCapacity((HandleVector*)vector, 10));
            Assert.Equal(20u, Module1.ComputeHandleCapacity((HandleVector*)vector, 20));
            for (int i = 0; i < 7; i++)
                Assert.Same(targets[i], Module1.ReadHandleTarget((GenericHandle*)(begin + i * 4)));
            Module1.DestroyHandleList((HandleList*)vector);
            Assert.Equal(0, *(int*)begin);
        }

        [Fact]
        public void ClearingATreeFreesItsNodesAndPointsTheHeadBackAtItself()
        {
            byte* tree = Native.Block(8);
            Module1.InitTreeHeader((std.EntryTreeHeader*)tree);
            byte* head = (byte*)*(int*)tree;
            Assert.Equal((int)head, *(int*)(head + 4));
            // Nodes hold left, parent and right links at offsets 0, 4 and 8. The head's links name
            // the leftmost node, the root and the rightmost node.
            byte* root = Native.Block(20);
            byte* left = Native.Block(20);
            *(int*)root = (int)left;
            *(int*)(root + 4) = (int)head;
            *(int*)(root + 8) = (int)head;
            *(int*)left = (int)head;
            *(int*)(left + 4) = (int)root;
            *(int*)(left + 8) = (int)head;
            *(int*)(head + 4) = (int)root;
            *(int*)head = (int)left;
            *(int*)(head + 8) = (int)root;
            *(int*)(tree + 4) = 2;
            Module1.ClearTreeRoot((std.EntryTree*)tree);
            Assert.Equal(new[] { (int)head, (int)head, (int)head, 0 }, new[] { *(int*)head, *(int*)(head + 4), *(int*)(head + 8), *(int*)(tree + 4) });
            // The next two 20-byte allocations reuse both freed nodes, showing that the clear
            // released them.
            var reused = new HashSet<long> { (long)Module1.@new(20), (long)Module1.@new(20) };
            Assert.Contains((long)root, reused);
            Assert.Contains((long)left, reused);
        }

        [Fact]
        public void HandleSlotsOwnTheirHandlesAndAFreedSlotIsZero()
        {
            var first = new Rpc();
            byte* slots = Native.Block(8);
            Module1.StoreControlSiteRpc(Module1.AllocEmptyControlSiteRpcHandle((ControlSiteRpcHandle*)slots), null);
            Assert.Null(Module1.ReadHandleTarget((GenericHandle*)slots));
            Module1.StoreControlSiteRpc((ControlSiteRpcHandle*)slots, first);
            Module1.CopyGenericHandle((GenericHandle*)(slots + 4), (GenericHandle*)slots);
            Assert.NotEqual(*(int*)slots, *(int*)(slots + 4));
            // Freeing zeroes the slot and leaves the separate copy pointing at the same object,
            // while reading through the zeroed slot throws.
            Module1.FreeGenericHandle((GenericHandle*)slots);
            Assert.Equal(0, *(int*)slots);
            Assert.Same(first, Module1.ReadHandleTarget((GenericHandle*)(slots + 4)));
            Assert.Throws<InvalidOperationException>(() => Module1.ReadHandleTarget((GenericHandle*)slots));
        }

        [Fact]
        public void ProfileReadsFindKeysWithoutCaseAndFallBackToTheDefaults()
        {
            string ini = Path.GetTempFileName();
            // The section and key differ in case from the lookups, and the key and value carry
            // stray spaces. A commented Power line comes before the real one, and [Other] also has
            // a Call key.
            File.WriteAllText(ini, "[Other]\nCall=X\n[station]\n call = K1ABC \n; Power=5\nPower=100\n\nZone=xx\n");
            sbyte* file = Native.CString(ini);
            sbyte* buffer = (sbyte*)Native.Block(64);
            Assert.Equal(5u, Module1.GetPrivateProfileString(Native.CString("Station"), Native.CString("CALL"), Native.CString("none"), buffer, 64, file));
            Assert.Equal("K1ABC", new string(buffer));
            Assert.Equal(4u, Module1.GetPrivateProfileString(Native.CString("Station"), Native.CString("Grid"), Native.CString("none"), buffer, 64, file));
            Assert.Equal("none", new string(buffer));
            Assert.Equal(100u, Module1.GetPrivateProfileInt(Native.CString("Station"), Native.CString("Power"), 7, file));
            Assert.Equal(7u, Module1.GetPrivateProfileInt(Native.CString("Station"), Native.CString("Missing"), 7, file));
            uint length = Module1.GetPrivateProfileSection(Native.CString("Station"), buffer, 64, file);
            // A section returns its key=value lines trimmed at the ends, each ended by a NUL shown
            // here as '|', with comment and blank lines dropped.
            Assert.Equal("call = K1ABC|Power=100|Zone=xx|", new string(buffer, 0, (int)length).Replace('\0', '|'));
            File.Delete(ini);
            Assert.Equal(7u, Module1.GetPrivateProfileInt(Native.CString("Station"), Native.CString("Power"), 7, file));
        }

        static readonly List<int> ran = new List<int>();

        static void First() { ran.Add(1); }

        static void Second() { ran.Add(2); }

        [Fact]
        public void TheExitListGrowsPastItsFirstCapacityAndKeepsTheOrderOfRegistration()
        {
            uint size = 32;
            // A size of 32 for a 128-byte buffer counts 4-byte units, and begin and end are kept
            // encoded.
            void* begin = Module1.EncodePointer(Marshal.AllocHGlobal(128).ToPointer());
            void* end = begin;
            for (int i = 0; i < 40; i++)
                Assert.Equal(0, Module1._atexit_helper(i % 2 == 0 ? (delegate*<void>)&First : (delegate*<void>)&Second, &size, &end, &begin));
            // Forty entries outgrow 128 bytes, so the helper must have grown both the buffer and
            // size.
            Assert.True(size * 4 >= 40 * IntPtr.Size);
            void** entries = (void**)Module1.DecodePointer((int)begin);
            Assert.Equal(40 * IntPtr.Size, (byte*)Module1.DecodePointer((int)end) - (byte*)entries);
            ran.Clear();
            for (int i = 0; i < 40; i++)
                ((delegate*<void>)entries[i])();
            Assert.Equal(new[] { 1, 2, 1, 2 }, ran.GetRange(0, 4));
            Assert.Equal(-1, Module1._atexit_helper(null, &size, &end, &begin));
            Marshal.FreeHGlobal((IntPtr)entries);
        }
    }
}
