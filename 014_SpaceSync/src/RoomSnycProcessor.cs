using RevitUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Application = RevitUtils.Application;
using Document = RevitUtils.Document;
using MessageBox = System.Windows.MessageBox;
using Path = System.IO.Path;

namespace SpaceSync
{
    /// <summary>
    /// Matches host rooms to rooms of a linked model by position relative to one anchor pair the
    /// user picks, then copies numbers after review.
    /// </summary>
    public class RoomSnycProcessor
    {
        public static void UpdateRooms(List<Element> roomList, Application application)
        {
            // Create a new List called linkedList that will contain all rooms in the linked file
            List<Room> linkedList = new List<Room>();

            // Create a new List of strings called linkedFile that will contain the name of the linked file containing the rooms that will be mapped to the host file.    
            List<string> linkedFile = new List<string>();

            // Invoke the FindLinkedRevitFile() method and pass in application and linkedFile.This method will iterate thru every element in the active document until it finds all RevitLinkInstance elements.The RevitLinkInstance element objects contain the name of the linked file that is loaded into the host.
            RoomSnycProcessor.FindLinkedRevitFile(application, linkedFile);
            // With one link or none no prompt is shown; with none, FindRoomsInLink finds nothing
            // and the user is told no rooms were found.
            if (linkedFile.Count > 1)
            {
                // Prompt the user to select the linked file that contains the rooms that they want to use to update the current file by they invoking the LinkedFileSelector class.
                WindowLinkedFileSelector window = new WindowLinkedFileSelector(linkedFile);
                window.ShowDialog();

                // String that holds the selection of the user
                string LinkedFileName = window.LinkedFileName;

                // Clear the linkedFile List BY invoking the Clear() method
                linkedFile.Clear();

                // Add the LinkedFileName to the linkedFile List 
                linkedFile.Add(LinkedFileName);
            }

            // collect the rooms of the linked file(s)
            RoomSnycProcessor.FindRoomsInLink(application, linkedList, linkedFile);

            // if the count of linkedList is equal to 0, let the user know because there are no rooms 
            if (linkedList.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(Resources.NO_ROOMS_FOUND_IN_LINK);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Resources.SELECT_A_ROOM_TO_BE_MAPPED);
                // Remove all selected items from the current active document.
                application.ActiveDocument.Selection.Clear();
                // Create a Element object called selectedElement set equal to null. It will be used to temporarily hold the Element object the user is required to select from the active document
                Element pickedElement = null;
                if (application.ActiveDocument.Selection.PickOne(out pickedElement, Array.Empty<Type>()))
                {
                    // If the value of selectedElement is equal to null(user didnt select anything), inform the user using a MessageBox(). Then, exit the method
                    if (pickedElement == null)
                    {
                        MessageBox.Show(Resources.NO_ELEMENT_WAS_SELECTED);
                        return;
                    }
                    // If the selected element is not a Room object and is not a RoomTag object, inform the user. Then exit the method
                    if (!(pickedElement is Room) && !(pickedElement is RoomTag))
                    {
                        MessageBox.Show(Resources.GIVEN_ELEMENT_IS_NOT_VALID);
                        return;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Resources.NO_ELEMENT_WAS_SELECTED);
                    return;
                }

                // variable to hold the selected element as a room
                Room room1 = !(pickedElement is RoomTag) ? (Room)pickedElement : ((RoomTag)pickedElement).Room;

                // Let the user pick the matching room of the linked file
                WindowRoomSelection window1 = new WindowRoomSelection(linkedList, Resources.MAPPED_ROOMS_CHECK_NAME, false, string.Empty);
                window1.ShowDialog();
                bool? dialogResult = window1.DialogResult;
                if (dialogResult == false)
                    return;
                Room selectedRoom = window1.SelectedRoom;
                // Areas are compared after rounding to one decimal; a mismatch only asks, it does
                // not block the mapping.
                if(Math.Round(room1.Area, 1) != Math.Round(selectedRoom.Area, 1) && System.Windows.Forms.MessageBox.Show(Resources.MAPPING_ROOMS_DIFFERENT_SIZED_WARNING, Resources.TITLE_MSG, System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
                    return;

                // Create a variable dictionary that maps each room in the ReferenceRoomList List to its nearest room in the CopyRoomList List
                Dictionary<Room, Room> room2_1 = RoomSnycProcessor.MapRooms(roomList, linkedList, room1, selectedRoom);

                WindowRoomMapping window2 = new WindowRoomMapping(room2_1, linkedList, roomList);
                window2.ShowDialog();
                bool? _dialogResult = window2.DialogResult;
                if (_dialogResult == true)
                {
                    RoomSnycProcessor.UpdateRoomNumbers(window2.MappingList);
                }
            }
        }

        /// <summary>
        /// Maps host rooms (keys) to linked rooms from the picked anchor pair, then again from up to
        /// two of the pairs found.
        /// </summary>
        private static Dictionary<Room, Room> MapRooms(List<Element> roomList, List<Room> linkedList, Room room1, Room selectedRoom)
        {
            // Create a variable dictionary that maps each room in the ReferenceRoomList List to its nearest room in the CopyRoomList List
            Dictionary<Room, Room> room2_1 = RoomSnycProcessor.DictionaryOfMapRooms(roomList, linkedList, room1, selectedRoom);

            // Get the Keys of the dictionary variable and put them in their own List
            List<Room> list = room2_1.Keys.ToList<Room>();

            // The first pass is repeated from up to two of its matched pairs as new anchors,
            // so rooms missed relative to the picked pair can still match relative to a nearer
            // one. Pairs from the first pass are never overwritten.
            if (list.Count > 0)
            {
                // Map the rooms again, anchored on the first mapped pair
                Dictionary<Room, Room> room3_1 = RoomSnycProcessor.DictionaryOfMapRooms(roomList, linkedList, list[0], room2_1[list[0]]);
                // Iterate thru each element in the second map. Check to see if it is alread contained in the first map. If it isnt, add it. 
                foreach (Room key in room3_1.Keys)
                {
                    if (!room2_1.ContainsKey(key))
                        room2_1[key] = room3_1[key];
                }
            }
            if (list.Count > 1)
            {
                Dictionary<Room, Room> room3_2 = RoomSnycProcessor.DictionaryOfMapRooms(roomList, linkedList, list[1], room2_1[list[1]]);
                foreach (Room key in room3_2.Keys)
                {
                    if (!room2_1.ContainsKey(key))
                        room2_1[key] = room3_2[key];
                }
            }

            return room2_1;
        }

        /// <summary>
        /// Writes the reviewed mapping onto the host rooms.
        /// </summary>
        private static void UpdateRoomNumbers(List<RoomMappingContainer> mappingList)
        {
            foreach (RoomMappingContainer mapping in mappingList)
            {
                if(mapping.MappedRoom != null)
                {
                    // Only rows with a linked room change; rows left unmapped in the
                    // review keep their values.
                    mapping.CurrentRoom.Number = mapping.MappedRoom.Number;
                    if(mapping.CurrentRoom.Name == string.Empty)
                        mapping.CurrentRoom.Name = mapping.MappedRoom.Name.Replace(mapping.MappedRoom.Number, string.Empty);
                    else
                        mapping.CurrentRoom.Name = mapping.MappedRoom.Name.Replace(mapping.MappedRoom.Number, string.Empty);
                }
            }
        }

        /// <summary>
        /// Returns reference room to update room. A pair matches when their distances from their
        /// own anchors differ by less than 12 model units and their levels agree; the anchor pair
        /// itself is always added.
        /// </summary>
        private static Dictionary<Room, Room> DictionaryOfMapRooms(List<Element> referenceRoomList, List<Room> updateRoomList, Room selectedReferenceRoom, Room selectedUpdatedRoom)
        {
            // Create a dictionary_1 that will hold the distance between the selected room and all other rooms in the doc. The doc that the selected room is in.
            Dictionary<double, Room> dictionary1 = new Dictionary<double, Room>();

            // Iterate thru every room in ReferenceRoomList list. 
            foreach (Room referenceRoom in referenceRoomList)
            {
                // Check that the current element in the ReferenceRoomList isnt the same element in the selectedReferenceRoomList.
                if (referenceRoom.Id != selectedReferenceRoom.Id)
                {
                    // check that the center point of the current item and the center point of the selected reference room arent null.
                    if (referenceRoom.CenterBoundsPoint != null && selectedReferenceRoom.CenterBoundsPoint != null)
                        // Calculate the distance between the current item and the selectedReferenceRoomList. Put both in the dictionary_1. the distance is the key and the current item is the value.
                        dictionary1[selectedReferenceRoom.CenterBoundsPoint.DistanceTo(referenceRoom.CenterBoundsPoint)] = referenceRoom;
                }
            }
            // Create a dictionary called dictionary_2 that will hold the distance between the selected item and all items in the copy room list. Each item (distance between selected item and other items in the same doc) contains the distance between it and every other item(in terms of distance , elements in the same doc)
            Dictionary<Room, double> dictionary2 = new Dictionary<Room, double>();

            // iterate thru each element in the CopyRoomList List
            foreach (Room updateRoom in updateRoomList)
            {
                // Skip the element in the CopyRoomList that was selected by the user
                if (updateRoom.Id != selectedUpdatedRoom.Id)
                {
                    // check that the center point of the current item and the center point of the selected updated room arent null.
                    if (updateRoom.CenterBoundsPoint != null && selectedUpdatedRoom.CenterBoundsPoint != null)
                        //set the parameter for the dictionary_2
                        dictionary2[updateRoom] = selectedUpdatedRoom.CenterBoundsPoint.DistanceTo(updateRoom.CenterBoundsPoint);
                }
            }
            // Create a dictionary called roomMap that will store the two elements,Room objects to be mapped, in a key/value pair. Keys being ones with the specified RoomNumber
            Dictionary<Room, Room> dictionary3 = new Dictionary<Room, Room>();

            // Create a dictionary called roomValue that will hold the current element in the dictionary_2 and its value. The current element in the dictionary_2 is the distance between the selected item and the current item. its value is the distance between the current item and every other elements in its doc
            Dictionary<Room, double> valueDictonary = new Dictionary<Room, double>();

            // create a List called foundRoomList that will be stored the distances between the selected item and other items found in the same document 
            List<double> foundRoomList = new List<double>();

            // iterate thru each element in the dictionary_2 in the referenceRoomList. In other words, the current value of dictionary2 and its value
            foreach (Room updateRoom in dictionary2.Keys)
            {
                // The anchor-to-room distance in dictionary2 is compared with every reference
                // distance; the closest one gives the candidate reference room.
                if (updateRoom.CenterBoundsPoint != null)
                {

                    double smallestElementValue = dictionary2[updateRoom], compareValue = double.MaxValue, currentDoubleKey = 0;

                    // start a foreach loop that will executr for each element in the dictionary_1. In other words, iterate thru each distance between the selected item and other items in the ref doc
                    foreach (double referenceDistance in dictionary1.Keys)
                    {
                        // Calculate the difference between the distance in the roomValue dictionary and the current item
                        if (Math.Abs(Math.Abs(smallestElementValue) - Math.Abs(referenceDistance)) < compareValue)
                        {
                            compareValue = Math.Abs(Math.Abs(smallestElementValue) - Math.Abs(referenceDistance));
                            currentDoubleKey = referenceDistance;
                        }
                    }

                    // Check to see how close they are, in terms of distances, relative to the selected items
                    // Also check that foundRoomList doesnt currently contain the distance between the anchor and selected element.
                    if (compareValue < 12 && !foundRoomList.Contains(currentDoubleKey) && Math.Round(updateRoom.Level.Elevation, 2) == Math.Round(dictionary1[currentDoubleKey].Level.Elevation, 2))
                    {
                        // Add the key and value pair to the roomMap variable
                        dictionary3[dictionary1[currentDoubleKey]] = updateRoom;

                        // Add current element in roomValue to the valueDictionary
                        valueDictonary[dictionary1[currentDoubleKey]] = compareValue;

                        // Add the distance between the selected item and the anchor room to the foundRoomList var. This prevents duplicate key and value pairs in the roomMap variable
                        foundRoomList.Add(currentDoubleKey);
                    }

                    // Val is in the foundRoomList and is the nearest same level room
                    else if (foundRoomList.Contains(currentDoubleKey) && updateRoom.Level.Name == dictionary1[currentDoubleKey].Level.Name)
                    {
                        // A second update room claiming the same reference room replaces it only
                        // when strictly closer at four decimals; otherwise the reference room is
                        // dropped from the map entirely.
                        if (Math.Round(compareValue, 4) < Math.Round(valueDictonary[dictionary1[currentDoubleKey]], 4))
                        {
                            // Replace key-value pair and update ValueDict
                            dictionary3[dictionary1[currentDoubleKey]] = updateRoom;
                            valueDictonary[dictionary1[currentDoubleKey]] = compareValue;
                        }
                        // Else, remove key-value pair from map
                        else
                        {
                            dictionary3.Remove(dictionary1[currentDoubleKey]);
                        }
                    }
                }
            }

            // Set the selected reference room to the matching element of the ReferenceRoomList
            foreach (Element referenceElement in referenceRoomList)
            {
                // Swaps in the instance taken from the reference list so the key is the same
                // object as the other keys.
                if (referenceElement.Id == selectedReferenceRoom.Id)
                {
                    selectedReferenceRoom = (Room)referenceElement;
                }
            }
            // set the selected elements to be mapped together
            dictionary3[selectedReferenceRoom] = selectedUpdatedRoom;

            return dictionary3;
        }

        /// <summary>
        /// Collects the type names of link instances; these names are later matched against
        /// document paths.
        /// </summary>
        private static void FindLinkedRevitFile(Application application, List<string> linkedFile)
        {
            // Iterate through every element in the active document
            foreach (Element element in application.ActiveDocument.Elements)
            {
                /*Check if current element is an Instance object and if the string of the objectTypeName contains LinkInstance.
                If true, adds the value of the objectTypeName property to the linkedFile list*/
                if (element is Instance && element.ObjectTypeName.ToUpper().Contains(Resources.LINK_INSTANCE))
                    linkedFile.Add(element.ObjectTypeName);
            }
        }

        private static void FindRoomsInLink(Application application, List<Room> linkRooms, List<string> linkName)
        {
            foreach (Document openDocument in application.Documents)
            {
                foreach (string str in linkName)
                {
                    // The active document is excluded even when its path contains a link name.
                    if (openDocument.PathName.Contains(str) && application.ActiveDocument.PathName != openDocument.PathName)
                    {
                        foreach (Element element in openDocument.get_Elements(typeof(Room)))
                            linkRooms.Add((Room)element);
                    }
                }
            }
        }
    }
}
