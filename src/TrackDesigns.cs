/*
 * Builds, on every call, a new list of 41 scripted TrackDesign objects in a fixed order and
 * returns it. Each design is a new TrackDesign that gets SetCarSpeed(12f) first and then a run of
 * AddSection calls, each taking four numbers, before it is appended to the list. Every design
 * closes with the same AddSection(30, 0, 16, 0); no other section in the file uses 16 as its third
 * argument. The class holds no state, so a design is known only by its position in the returned
 * list, and inserting, removing or reordering a block shifts the position of every later design.
 */
using System.Collections.Generic;

/// <summary>
/// Scripted track layouts.
/// </summary>
public static class TrackDesigns
{
    /// <summary>
    /// Initialise the track designs.
    /// Car speed is set to 12 m/s in each of these.
    /// The braking distance is 1 second, roughly, so these can be cracked at top speed.
    /// </summary>
    public static List<TrackDesign> InitTrackDesigns()
    {
        // Designs are all in here
        List<TrackDesign> designs = new List<TrackDesign>();
        // One variable serves every design. Each block assigns a new TrackDesign before calling
        // SetCarSpeed. Without that, the list would hold two references to one object, and later
        // AddSection calls would extend both entries.
        TrackDesign td;

        // Simple loop with a chicane at the end..
        td = new TrackDesign();
        // Index 0 has eight sections whose first arguments total 100 (seven 10s and the closing
        // 30). Its second arguments, 90 and -90, cancel to 0, and every fourth argument is 0.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        // Same as above, widened 8m, and alter the turns to allow easier set
        // This track has a start-line which was suitable for 2 cars, but those cars don't get placed okay, and the joining isn't great,
        //  so I banged up the width.
        td = new TrackDesign();
        // Index 1 has six sections with first arguments totalling 80. Its two 90s sum to 180
        // rather than 0, and the first four sections take 8 as third argument where index 0 uses
        // 6.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 8, 0);
        td.AddSection(10, 0, 8, 0);
        td.AddSection(10, 90, 8, 0);
        td.AddSection(10, 0, 8, 0);
        // This is the only section here that drops back to third argument 6 before the closing
        // section.
        td.AddSection(10, 90, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // The test track...  Started at the end of the first section
        td = new TrackDesign();
        // Index 2 has eleven sections totalling 130. Its second arguments alternate -90, 90, -90,
        // 90 with a 0 section between each, so they sum to 0.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // Simple snake
        td = new TrackDesign();
        // Index 3 has nine sections totalling 120. Its single 20-long section carries 180 and sits
        // between two -90s, so the second arguments sum to 0 (-90 + 180 - 90).
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);
        
        // Simple snake2
        td = new TrackDesign();
        // Index 4 repeats index 3's first eight sections exactly. The next six add 90, -180 and
        // 90, the sign-flipped form of the earlier -90, 180, -90 run, so the sum stays 0. It has
        // fifteen sections with a first-argument total of 190.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        // From this section on, the design no longer matches index 3.
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);
        
        // Another S shape with a double corner
        td = new TrackDesign();
        // Index 5 has seven sections totalling 100. Its second arguments 90, -180 and 90 sum to 0,
        // and the three sections from the 90 onward take third argument 8.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 8, 0);
        td.AddSection(10, 0, 8, 0);
        td.AddSection(20, -180, 8, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        
        // First hill-thing, one and a half summits with a downhill train-in
        // *AND jumps*
        td = new TrackDesign();
        // Index 6 has nine sections totalling 120, with second arguments summing to 180. It is the
        // first design with a nonzero fourth argument: 5 on the fourth section and -5 on the
        // eighth, which cancel.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90f, 6, 0);
        td.AddSection(10, 0, 6, 5f);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, -5f);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        // Bigger hill with banking around the top corner
        td = new TrackDesign();
        // Index 7 has five sections. A single 50-long section carries both 450 and fourth argument
        // 10, so the first arguments total 110 and the second arguments 450.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        // 50 with 450 fits the pairing seen in most sections of this file, where the first
        // argument equals the second divided by 9 (10 with 90, 20 with 180). A few sections break
        // it, such as 80 with 810 in index 13.
        td.AddSection(50, 450, 6, 10f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // Train using more of the hill, bigger banking
        td = new TrackDesign();
        // Index 8 has nine sections, a first-argument total of 150 and a second-argument total of
        // 360. It puts a 90 and -90 pair with third argument 8 before index 7's 50/450/6/10
        // section, and a -90 after it.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 8, 0);
        td.AddSection(10, 0, 8, 0);
        td.AddSection(10, -90, 8, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(50, 450, 6, 10f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        
        // ess bend
        td = new TrackDesign();
        // Index 9 has fifteen sections totalling 190. Its second arguments -90, 180, -180, 90,
        // -90, 90 sum to 0.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        
        // esss bend with banking..
        // Version 2, add the banking (more of each banked curve)
        td = new TrackDesign();
        // Index 10 shares the first three arguments of index 9's first fourteen sections. Each 0
        // section after the first -90 gets fourth argument 1 four times, then 2 twice, adding 8.
        // The inserted 50/450 section's -8 cancels that, so the fourth arguments sum to 0. Totals
        // are 240 for the first argument and 450 for the second.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 1);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 1);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 1);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 1);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        // This is the only section in this design with third argument 4.
        td.AddSection(50, 450, 4, -8);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

        
        // and a version going the other way with a fall at the end
        td = new TrackDesign();
        // Index 11 has fifteen sections totalling 190. Its first eight sections flip the sign of
        // index 10's second arguments, and the second arguments sum to 180. The fourth arguments
        // run 2, 2, 2, then -2, -2, -2, summing to 0.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, -2);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, -2);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, -2);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // Bigger e
        td = new TrackDesign();
        // Index 12 has twenty-two sections totalling 281. Its second arguments sum to 0, but its
        // fourth arguments sum to 1 (3 + 1 + 1 - 2 - 1 - 1).
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        // This 30-long section carries -270. Index 20 repeats this section and the four after it
        // with the same first, second and fourth arguments.
        td.AddSection(30, -270, 6, 3f);
        td.AddSection(10, 0, 6, 1);
        td.AddSection(10, 90, 6, 1);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, -180, 6, -2f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 6, -1f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, -1f);
        // Every 1-long section in this file carries 0 as both second and fourth argument. Each
        // sits directly between two sections with nonzero second arguments, here 180 and -180.
        td.AddSection(1, 0, 6, 0);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // A 360 track with 360 banking
        td = new TrackDesign();
        // Index 13 has twelve sections totalling 212. Its second arguments 45, 90, -135, 810 and
        // -90 sum to 720, and its fourth arguments 4 and 20 sum to 24.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        // 45 here and -135 further on are the only second arguments in the file that are not
        // multiples of 90, apart from 140 and -220 in index 37.
        td.AddSection(5, 45, 6, 0);
        td.AddSection(10, 0, 6, 4);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 90, 8, 0);
        td.AddSection(10, 0, 8, 0);
        td.AddSection(12, -135, 8, 0);
        td.AddSection(15, 0, 8, 0);
        // 80 paired with 810 does not follow the one-to-nine pairing. Index 23 pairs 810 with 100
        // instead.
        td.AddSection(80, 810, 6, 20f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // Use the S bend, but changing the misery at the end.
        td = new TrackDesign();
        // Index 14 has nineteen sections totalling 270. Its first fourteen sections follow index
        // 10's opening second arguments, except that the 90 and -90 of the ninth and eleventh
        // sections are swapped. Five 0 sections carry fourth argument 2, and three more sections
        // follow the 50/450/4/-8 one. The second arguments sum to 360 and the fourth arguments to
        // 2.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(20, 180, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(20, -180, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(10, 90, 6, 0);
        td.AddSection(10, 0, 6, 2);
        td.AddSection(50, 450, 4, -8);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);


        // corner
        td = new TrackDesign();
        // Index 15 has seven sections totalling 90. The -90 and 90 pair and the sections between
        // and after them take third argument 4, and the second arguments sum to 0.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, -90, 4, 0);
        td.AddSection(10, 0, 4, 0);
        td.AddSection(10, 90, 4, 0);
        td.AddSection(10, 0, 4, 0);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);
        
        
         // corner with two more sections
         td = new TrackDesign();
         // Index 16 repeats the first three arguments of index 15's first six sections, then adds
         // a 20/-180 section, so the second-argument total is -180. Its fourth arguments 5 and -5
         // cancel.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 5);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, -180, 4, 0);
         td.AddSection(10, 0, 4, -5);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // A version with the hill-train-in
         td = new TrackDesign();
         // Index 17 has eight sections totalling 183 and is the only design opening with a 15-long
         // section. Its two 50/450 sections, with fourth arguments 10 and -10, give a
         // second-argument total of 900. The 9-long pair between them has third arguments 3 then
         // 4.
         td.SetCarSpeed(12f);
         td.AddSection(15, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(50, 450, 4, 10f);
         td.AddSection(9, 0, 3, 0);
         td.AddSection(9, 0, 4, 0);
         td.AddSection(50, 450, 4, -10);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // long s-bend
         td = new TrackDesign();
         // Index 18 has twenty-nine sections totalling 301. Every section but the closer has third
         // argument 6, and every fourth argument is 0. Thirteen sections carry 90 or -90, six
         // positive and seven negative, so the second arguments sum to -90.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // 9 turns in the middle of the swich-back..
         td = new TrackDesign();
         // Index 19 has fourteen sections totalling 170. Five of them have a nonzero second
         // argument (90, 90, -90, 180, -90), which sum to 180. The third argument is 3 on the
         // first 90 and otherwise ranges from 4 to 6 before the closer.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 3, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, 180, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // swich-back with banking
         td = new TrackDesign();
         // Index 20 has nineteen sections totalling 269. Its second arguments sum to -180 and its
         // fourth arguments to 11, since none of its fourth arguments is negative. It is the only
         // design with another 30-long section (third argument 6) directly before the closer.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(18, 0, 6, 2);
         td.AddSection(20, -180, 6, 2);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(20, 180, 6, 2);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(30, -270, 6, 3);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, 90, 4, 1);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(30, 0, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

        // Long snake with a traffic jam
         td = new TrackDesign();
         // Index 21 has twenty-one sections totalling 235. After its 20/-180 section come five
         // groups, each made of a 5-long section with third argument 3, a 5-long section with
         // third argument 5, and a 20-long section whose 180 alternates sign. Both 5-long sections
         // in a group share a fourth argument of -2 or 2, alternating by group. With the leading
         // 4, the fourth arguments cancel (4 - 4 + 4 - 4 + 4 - 4 = 0).
         td.SetCarSpeed(12f);
         td.AddSection(5, 0, 8, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 4);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(5, 0, 3, -2);
         td.AddSection(5, 0, 5, -2);
         td.AddSection(20, 180, 5, 0);
         td.AddSection(5, 0, 3, 2);
         td.AddSection(5, 0, 5, 2);
         td.AddSection(20, -180, 5, 0);
         td.AddSection(5, 0, 3, -2);
         td.AddSection(5, 0, 5, -2);
         td.AddSection(20, 180, 5, 0);
         td.AddSection(5, 0, 3, 2);
         td.AddSection(5, 0, 5, 2);
         td.AddSection(20, -180, 5, 0);
         td.AddSection(5, 0, 3, -2);
         td.AddSection(5, 0, 5, -2);
         td.AddSection(20, 180, 5, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // straight. Down one side and the back...
         td = new TrackDesign();
         // Index 22 has thirty-one sections totalling 325, five of them 1-long. Its second
         // arguments sum to 0, and its only nonzero fourth arguments are two 2s.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, 180, 4, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, 180, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // Top speed section, bigger banking at the back
         td = new TrackDesign();
         // Index 23 has twelve sections totalling 320. Three long sections carry 810, 450 and 540,
         // so with the two -90s the second arguments sum to 1620. Its fourth arguments 20, -10 and
         // -10 cancel.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(100, 810, 6, 20f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(50, 450, 6, -10);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(60, 540, 6, -10f);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         
         
         // Shotgun: crashed in testing
         td = new TrackDesign();
         // Index 24 has twenty-seven sections whose first arguments sum to exactly 360. Its second
         // arguments sum to -180 and its fourth arguments to 2. Its 30/270 and 50/-450 sections
         // both follow the one-to-nine pairing.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 2);
         td.AddSection(10, 0, 4, 2);
         td.AddSection(10, 90, 4, 2);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 2);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, 90, 6, 2);
         td.AddSection(20, 0, 6, 2);
         td.AddSection(30, 270, 6, 3);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(50, -450, 6, -10);
         td.AddSection(26, 0, 6, 0);
         td.AddSection(10, -90, 6, -2);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(7, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(15, 0, 6, -2);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // Tricksy snake: the tester wasn't doing the turns well enough to crash, which is fair
         td = new TrackDesign();
         // Index 25 has fifteen sections totalling 140. Its third arguments run 8, 6, 6, 5, 5, 4,
         // 4, 4, 4, 5, 5, 6, 6, 8, symmetric about the middle. Here the fourth argument sits on
         // the 90 and -90 sections instead of the 0 sections: +1 on the first three and -1 on the
         // last three, summing to 0 like the second arguments.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 8, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 1);
         td.AddSection(5, 0, 5, 0);
         td.AddSection(10, 90, 5, 1);
         td.AddSection(5, 0, 4, 0);
         td.AddSection(10, -90, 4, 1);
         td.AddSection(5, 0, 4, 0);
         td.AddSection(10, 90, 4, -1);
         td.AddSection(5, 0, 5, 0);
         td.AddSection(10, -90, 5, -1);
         td.AddSection(5, 0, 6, 0);
         td.AddSection(10, 90, 6, -1);
         td.AddSection(5, 0, 8, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         
         // Crazy S-bend, straight wat back, and jams
         td = new TrackDesign();
         // Index 26 has twenty-nine sections totalling 375. Its 90/-90 pairs and its 180/-180 pair
         // cancel, leaving -450, -450 and 180, so the second arguments sum to -720. The seven
         // sections right after the second 50/-450 section repeat, argument for argument, the
         // seven that start at the first 90.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(50, -450, 6, 8f);
         td.AddSection(10, 0, 5, 0);
         td.AddSection(20, 180, 5, 0);
         td.AddSection(1, 0, 5, 0);
         td.AddSection(20, -180, 5, 0);
         td.AddSection(10, 0, 6, 0);
         // This section is followed directly by a 90 section with no 0 section between, unlike the
         // first 50/-450 section.
         td.AddSection(50, -450, 6, 8f);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 5, 0);
         td.AddSection(20, 180, 5, 0);
         td.AddSection(10, 0, 5, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // Downhill corner with 8m banking, then ascent: the tester wasn't going fast enough to make this interesting
         td = new TrackDesign();
         // Index 27 has eleven sections totalling 255, and every section between the opening pair
         // and the closer has third argument 8. Its second arguments 360, 90, 270 and 180 sum to
         // 900, and its fourth arguments 10, -5 and -5 cancel. 50 with 360 does not follow the
         // one-to-nine pairing (50 × 9 = 450).
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(50, 360f, 8, 10);
         td.AddSection(15, 0, 8, 0);
         td.AddSection(10, 90, 8, 0);
         td.AddSection(25, 0, 8, 0);
         td.AddSection(30, 270, 8, -5f);
         td.AddSection(30, 0, 8, -5);
         td.AddSection(20, 180, 8, 0);
         td.AddSection(25, 0, 8, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // Four-ways?: boards stop spinning and we have a crash?
         td = new TrackDesign();
         // Index 28 has eighteen sections totalling 212, and every fourth argument is 0. Four
         // nonzero second arguments come back to back (-90, 90, -180, 270) with no 0 section
         // between them. Overall its second arguments sum to -180.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 3, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(20, -180, 4, 0);
         td.AddSection(30, 270, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 3, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 3, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         
         // Wibbly snake, crashed in testing
         td = new TrackDesign();
         // Index 29 has thirty-two sections totalling 277. After the two opening sections come
         // seven groups of 10/90, 1/0, 10/-90, 10/0, with one extra 10/0/6 section after the first
         // group. All four sections in a group share one third argument, stepping 6, 5, 4, 3, 4,
         // 5, 6. The second arguments cancel within each group, and 7 × 31 + 60 gives the 277.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 5, 0);
         td.AddSection(1, 0, 5, 0);
         td.AddSection(10, -90, 5, 0);
         td.AddSection(10, 0, 5, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 3, 0);
         td.AddSection(1, 0, 3, 0);
         td.AddSection(10, -90, 3, 0);
         td.AddSection(10, 0, 3, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 5, 0);
         td.AddSection(1, 0, 5, 0);
         td.AddSection(10, -90, 5, 0);
         td.AddSection(10, 0, 5, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         

         // Adding some jumps to the oscillation
         td = new TrackDesign();
         // Index 30 has twenty sections totalling 391. Five 90s against three -180s give a
         // second-argument sum of -90. Its fourth arguments are mostly positive and sum to 22; the
         // largest is the 6 on the 28-long second section.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(28, 0, 6, 6);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(20, 0, 6, 4);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(50, 0, 6, 2);
         td.AddSection(10, 90, 6, 2);
         td.AddSection(8, 0, 6, -1);
         td.AddSection(10, 90, 6, -2);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, 90, 6, -2);
         td.AddSection(30, 0, 4, -2);
         td.AddSection(20, -180, 6, 1);
         td.AddSection(40, 0, 6, 4);
         td.AddSection(20, -180, 6, 2);
         td.AddSection(20, 0, 6, 4);
         td.AddSection(20, -180, 6, 2);
         td.AddSection(20, 0, 6, 4);
         td.AddSection(15, 0, 3, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         
         
         // E, 1-5,6-10
         td = new TrackDesign();
         // Index 31 has twenty-five sections totalling 350, with second arguments summing to -450
         // and fourth arguments to 5. The eight sections starting at the 90 after the 50/-450 one
         // repeat the eight that start at the first 90. The only difference is the last fourth
         // argument, 2 instead of 1.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(50, -450, 4, -8);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // Same as above, but ramps go the other way (should be interesting at the back)
         td = new TrackDesign();
         // Index 32 has twenty-five sections totalling 283, with second arguments summing to 360.
         // Its fourth arguments cancel: the six positive ones (2, 1, 2, 1, 3, 3) add to 12 and the
         // six negative ones to -12.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(15, 0, 6, 2);
         td.AddSection(10, 90, 6, 1);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(10, 90, 6, 1);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 3);
         td.AddSection(10, 0, 6, 3);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(30, 270, 6, -3);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, 90, 6, -2);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(20, -180, 6, -2);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         // The same 15/0/3/0 section before the closer also ends index 30 and index 33.
         td.AddSection(15, 0, 3, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // Both halves, with and ramp at the end
         td = new TrackDesign();
         // Index 33 has twenty-seven sections totalling 269, four of them 1-long. Its second
         // arguments sum to 90, and its fourth arguments 2, 2, -2, -2 cancel.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 2);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 2);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, -2);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, -2);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(15, 0, 3, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         // sharp ramps, big granny bend at the end..
         td = new TrackDesign();
         // Index 34 has twenty-six sections totalling 373, with second arguments summing to -720
         // and fourth arguments to 7. Twelve sections recur unchanged in index 35: from the first
         // 10/90/4 after the 60/-540 section through the 1/0/6 before the 50/-450 section.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 4, 1);
         td.AddSection(20, -180, 4, 2);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 2);
         // 60 with -540 keeps the one-to-nine pairing, and its fourth argument of 10 is the
         // largest in this design.
         td.AddSection(60, -540, 6, 10f);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, -180, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(50, -450, 4, -10);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, 90, 6, -1);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


         //  Another 10 + 10m banked sections
         td = new TrackDesign();
         // Index 35 has thirty sections totalling 352, with a 20/-180 section immediately after
         // the two leading ones. Its second arguments sum to -90, and its fourth arguments 2, -2,
         // 2, -2 cancel.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 4, 2);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, -180, 4, -2);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(20, -180, 4, 0);
         td.AddSection(10, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, -2);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // two bits of 10+10, two bits of 6+6., with some straights at the end
         td = new TrackDesign();
         // Index 36 has twenty-six sections totalling 394. Its second arguments sum to -1080, the
         // most negative of any design. Its fourth arguments sum to 4: 24 from the positives and
         // -20 from the two 50/-450 sections.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, -90, 4, 0);
         td.AddSection(10, 0, 4, 1);
         td.AddSection(20, 180, 4, 2);
         td.AddSection(20, 0, 6, 2);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 4, 1);
         td.AddSection(20, -180, 4, 2);
         td.AddSection(1, 0, 4, 0);
         td.AddSection(10, 90, 4, 0);
         td.AddSection(10, 0, 4, 2);
         td.AddSection(20, -180, 6, 3);
         td.AddSection(10, 0, 6, 3);
         td.AddSection(20, -180, 6, 3);
         td.AddSection(10, 0, 6, 3);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(20, 180, 6, 1);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(50, -450, 4, -10);
         // This is the only 1-long section whose two neighbours carry second arguments of the same
         // sign.
         td.AddSection(1, 0, 4, 0);
         td.AddSection(50, -450, 4, -10);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // 1-5 tunnels
         td = new TrackDesign();
         // Index 37 has eleven sections totalling 200, with third argument 8 between the opening
         // pair and the closer. Its second arguments 140, -180, 180 and -220 sum to -80, and none
         // of 25/140, 30/-180 or 35/-220 follows the one-to-nine pairing. Its fourth arguments 5,
         // -5 and 7 sum to 7.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(25, 140, 8, 0);
         td.AddSection(5, 0, 8, 0);
         td.AddSection(30, -180, 8, 5);
         td.AddSection(5, 0, 8, 0);
         td.AddSection(30, 180, 8, -5);
         td.AddSection(5, 0, 8, 0);
         td.AddSection(35, -220, 8, 7);
         td.AddSection(15, 0, 8, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);

         
         // Loop the loop,  then tunnel, then another loop the loop
         td = new TrackDesign();
         // Index 38 has twenty-six sections totalling 352, with second arguments summing to -450.
         // The opening 50/-450 section carries fourth argument 10, and the mostly negative fourth
         // arguments after it bring the sum down to 1.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(50, -450, 4, 10);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(20, 180, 6, 2);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(20, -180, 6, -2);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(1, 0, 6, 0);
         td.AddSection(20, 180, 6, -1);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);
         
         
         // ess with ramps up and down, and a banked loop
         td = new TrackDesign();
         // Index 39 has twenty-five sections totalling 350, with second arguments summing to -810
         // and fourth arguments to 1. The 50/-450 section carries 8, and a run of later 0 sections
         // carries -2.
         td.SetCarSpeed(12f);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, 0, 6, 0);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(50, -450, 4, 8);
         td.AddSection(10, 0, 6, 2);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, 1);
         td.AddSection(10, 90, 6, 0);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(20, -180, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(20, 180, 6, 0);
         td.AddSection(10, 0, 6, -1);
         td.AddSection(10, -90, 6, 0);
         td.AddSection(10, 0, 6, -2);
         td.AddSection(30, 0, 16, 0);
         designs.Add(td);


        // Scissors: boards jumped off track
        td = new TrackDesign();
        // Index 40 has seventeen sections totalling 261, with second arguments summing to 180.
        // From the third section to the last before the closer, the fourth argument is 2, except
        // -8 on each 50-long section and 0 on the 1-long one, for a sum of 6.
        td.SetCarSpeed(12f);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 6, 0);
        td.AddSection(10, 0, 4, 2);
        td.AddSection(10, -90, 3, 2);
        td.AddSection(10, 0, 4, 2);
        td.AddSection(10, -90, 6, 2);
        td.AddSection(50, 450, 4, -8);
        td.AddSection(10, 0, 4, 2);
        td.AddSection(10, 90, 3, 2);
        td.AddSection(10, 0, 4, 2);
        td.AddSection(10, 90, 6, 2);
        // 50 paired with -270 does not follow the one-to-nine pairing that the 30-long -270
        // sections elsewhere keep.
        td.AddSection(50, -270, 4, -8);
        td.AddSection(10, 0, 4, 2);
        td.AddSection(10, 90, 3, 2);
        td.AddSection(1, 0, 3, 0);
        td.AddSection(10, -90, 3, 2);
        td.AddSection(30, 0, 16, 0);
        designs.Add(td);

         // Returns the 41 designs in the order they were built, at indices 0 to 40. Each call
         // constructs new TrackDesign objects and a new list.
         return designs;
    }

}
