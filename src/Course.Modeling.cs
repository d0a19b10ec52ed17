/*
 * Turns an imported course into scene objects. CourseImport reads a CourseData into the per-point
 * arrays, road types and effect list, through its own loops and the Input and Define calls, and
 * then places buildings and gates. The other methods instantiate prefabs (effect boards, sky,
 * ground, guides) or fill Primitive meshes (road surface, effect boards, guards, end caps) from
 * that state. The course builders walk segments 0 to pnum-1 and take positions and frames from
 * GetPoint/GetPointB and GetMatrix/GetMatrixB, so they rely on pnum and the arrays CourseImport
 * fills. Each mesh is a Primitive whose transform sits at a reference point, with vertices
 * relative to it, added as two triangles per cell before Optimize is called.
 */
using System.Linq;
using UnityEngine;

/*===================================================================================

 Class:
   Course;

 Function:
   コース装置。

 ====================================================================================*/

public partial class Course : MonoBehaviour {
  /*===============================================================================
      コース上のオブジェクトの生成
  ===============================================================================*/
  /*-------------------------------------------------------------------------------
    エフェクト表示生成
  -------------------------------------------------------------------------------*/
  private void CreateEffect() {
    // First pass: each Box entry gets one BoardEffectBox. The scale is twice siz in x and y, so
    // siz holds half-sizes: siz (3, 2) gives a 6 by 4 board, matching the corner pieces the third
    // pass places at ±3, ±2.
    for(int i=0;i<this.effect.num;i++) {
      if(this.effect.type[i] == Effect.Type.Box) {
        // 看板メッシュ
        GameObject prefab = (GameObject)Object.Instantiate(this.BoardEffectBox);
        prefab.transform.localScale = new Vector3( 2.0f*this.effect.siz[i].x,
        2.0f*this.effect.siz[i].y, 1.0f );
        prefab.transform.position = new Vector3( this.effect.vec[i].x,
        this.effect.vec[i].y, this.effect.vec[i].z );
        // Forward is the entry's z axis and up its y axis, so the board lies in the entry's local
        // x-y plane.
        prefab.transform.rotation = Quaternion.LookRotation(
        new Vector3( this.effect.mat[i].vz.x,
        this.effect.mat[i].vz.y, this.effect.mat[i].vz.z ),
        new Vector3( this.effect.mat[i].vy.x,
        this.effect.mat[i].vy.y, this.effect.mat[i].vy.z ) );
      }
    }
    for(int i=0;i<this.effect.num;i++) {
      if(this.effect.type[i] == Effect.Type.Info) {
        // 矢印エフェクト
        int o = 0;
        // The level picks the MeshEffectInfo slot, so that array needs at least three entries; any
        // other state leaves o at 0 and uses the first mesh.
        switch(this.effect.tp[i]) {
        case Effect.State.Lev1: o = 0; break;
        case Effect.State.Lev2: o = 1; break;
        case Effect.State.Spec: o = 2; break; // Effect3
        }
        GameObject prefab = (GameObject)Object.Instantiate(this.MeshEffectInfo[o]);
        prefab.transform.position = new Vector3( this.effect.vec[i].x,
        this.effect.vec[i].y,	this.effect.vec[i].z );
        prefab.transform.rotation = Quaternion.LookRotation(
        new Vector3( this.effect.mat[i].vz.x,
        this.effect.mat[i].vz.y, this.effect.mat[i].vz.z ),
        new Vector3( this.effect.mat[i].vy.x,
        this.effect.mat[i].vy.y, this.effect.mat[i].vy.z ) );
        // The instance must carry a Renderer for the sorting layer to be set.
        prefab.GetComponent<Renderer>().sortingLayerName = "additive";
      }
    }
    // Third pass: each Box entry also gets four MeshEffectBox pieces, one per corner of its
    // rectangle, using the same level-to-slot mapping as the arrows.
    for(int i=0;i<this.effect.num;i++) {
      if(this.effect.type[i] == Effect.Type.Box) {
        // ボックスエフェクト
        int o = 0;
        switch(this.effect.tp[i]) {
        case Effect.State.Lev1: o = 0; break;
        case Effect.State.Lev2: o = 1; break;
        case Effect.State.Spec: o = 2; break; // Effect3
        }
        // Corner offset in the entry's own frame, turned by mat and moved by vec into world space:
        // with siz (3, 2) the four corners are (-3, 2), (3, 2), (3, -2) and (-3, -2) in that
        // order.
        Vec3 u = Vec3.Set( -this.effect.siz[i].x, this.effect.siz[i].y, 0.0f );
        u = this.effect.mat[i].Trans(u) + this.effect.vec[i];
        // Each corner is turned about its local z by a further step of about a quarter turn (0,
        // 1.57, 3.14, 4.71 in order), so the four identical pieces face their four corners; the
        // turn is applied before the entry's own matrix.
        Mat3 m = Mat3.Multi( Mat3.RotateZ(0.0f), this.effect.mat[i] );
        GameObject prefabL = (GameObject)Object.Instantiate(this.MeshEffectBox[o]);
        prefabL.transform.position = new Vector3( u.x, u.y, u.z );
        // Unlike the board, corner pieces look along -vy with -vz as up.
        prefabL.transform.rotation = Quaternion.LookRotation(
        new Vector3( -m.vy.x,	-m.vy.y,	-m.vy.z ),
        new Vector3( -m.vz.x,	-m.vz.y,	-m.vz.z ) );

        u = Vec3.Set( this.effect.siz[i].x, this.effect.siz[i].y, 0.0f );
        u = this.effect.mat[i].Trans(u) + this.effect.vec[i];
        m = Mat3.Multi( Mat3.RotateZ(1.57f), this.effect.mat[i] );
        GameObject prefabBR = (GameObject)Object.Instantiate(this.MeshEffectBox[o]);
        prefabBR.transform.position = new Vector3( u.x, u.y, u.z );
        prefabBR.transform.rotation = Quaternion.LookRotation(
        new Vector3( -m.vy.x, -m.vy.y, -m.vy.z ),
        new Vector3( -m.vz.x, -m.vz.y, -m.vz.z ) );

        u = Vec3.Set( this.effect.siz[i].x, -this.effect.siz[i].y, 0.0f );
        u = this.effect.mat[i].Trans(u) + this.effect.vec[i];
        m = Mat3.Multi( Mat3.RotateZ(3.14f), this.effect.mat[i] );
        GameObject prefabR = (GameObject)Object.Instantiate(this.MeshEffectBox[o]);
        prefabR.transform.position = new Vector3( u.x, u.y, u.z );
        prefabR.transform.rotation = Quaternion.LookRotation(
        new Vector3( -m.vy.x, -m.vy.y, -m.vy.z ),
        new Vector3( -m.vz.x, -m.vz.y, -m.vz.z ) );

        u = Vec3.Set( -this.effect.siz[i].x, -this.effect.siz[i].y, 0.0f );
        u = this.effect.mat[i].Trans(u) + this.effect.vec[i];
        m = Mat3.Multi( Mat3.RotateZ(4.71f), this.effect.mat[i] );
        GameObject prefabBL = (GameObject)Object.Instantiate(this.MeshEffectBox[o]);
        prefabBL.transform.position = new Vector3( u.x, u.y, u.z );
        prefabBL.transform.rotation = Quaternion.LookRotation(
        new Vector3( -m.vy.x, -m.vy.y, -m.vy.z ),
        new Vector3( -m.vz.x, -m.vz.y, -m.vz.z ) );
      }
    }
  }
  /*-------------------------------------------------------------------------------
    空の生成
  -------------------------------------------------------------------------------*/
  private void CreateSky() {
    // envSkyType picks the kind of sky for the stage and envSkyNum the slot in the matching array;
    // both are indexed by stage_num.
    bool b = envSkyType[stage_num];
    int j = envSkyNum[stage_num];
    if(b) {
      GameObject skyObj = (GameObject)Object.Instantiate(this.MeshSkySphere[j]);
      skyObj.transform.position = Vector3.zero;
      skyObj.transform.rotation = Quaternion.identity;
    } else {
      // A flat board 500 units up, facing +z with its up vector pointing down, which turns it half
      // a turn about that axis.
      GameObject skyObj = (GameObject)Object.Instantiate(this.MeshSkyBoard[j]);
      skyObj.transform.position = new Vector3( 0.0f, 500.0f, 0.0f );
      skyObj.transform.rotation = Quaternion.LookRotation(
      Vector3.forward, Vector3.down );
    }
  }
  /*-------------------------------------------------------------------------------
    地面線の生成
  -------------------------------------------------------------------------------*/
  private void CreateGround() {
    // One ground mesh per stage, chosen by envGroundNum and left at the origin unrotated.
    int j = envGroundNum[stage_num];
    GameObject groundObj = (GameObject)Object.Instantiate(this.MeshGround[j]);
    groundObj.transform.position = Vector3.zero;
    groundObj.transform.rotation = Quaternion.identity;
  }
  /*-------------------------------------------------------------------------------
    コースガイドの生成
  -------------------------------------------------------------------------------*/
  private void CreateGuide() {
    for(int i=0;i<this.pnum;i++) {
      if(this.type[i] == RoadType.R_NONE) { // ロードのないところ
        // j runs through the divs[i] steps along the segment; each step puts one guide on each
        // side.
        for(int j = 0;j < (int)( this.divs[i] *1.0f );j++) {
          // ガイド
          Rv rv = Rv.Set(	i+j/(this.divs[i]*1.0f), 2.0f, 0.0f+25.0f*(j%2) );
          Vec3 v = this.GetPointB(rv);
          // BoardGuide is cloned as a Guide component and kept unrotated.
          Guide guide = (Guide)Object.Instantiate(this.BoardGuide);
          guide.transform.position = new Vector3( v.x, v.y, v.z );
          guide.transform.rotation = Quaternion.identity;
          // ガイド
          rv = Rv.Set(	i+j/(this.divs[i]*1.0f), -2.0f, 0.0f+25.0f*(j%2) );
          v = this.GetPointB(rv);
          guide = (Guide)Object.Instantiate(this.BoardGuide);
          guide.transform.position = new Vector3( v.x, v.y, v.z );
          guide.transform.rotation = Quaternion.identity;
        }
      }
    }
  }
  /*-------------------------------------------------------------------------------
    人口建物の生成
  -------------------------------------------------------------------------------*/
  private void Auto_Build( int bld, int bldn, float[] blds ) {
    // bld buildings at random places, then one at each of the first bldn places in blds, all on
    // the ground beside the road outside the guides at t = 2 and -2. Rand starts afresh, so a
    // course always gets the same buildings.
    Rand.Reset();
    // With bld random buildings first and bldn fixed ones after, blds needs at least bldn entries.
    // Each pass draws from Rand in a fixed order (place when random, distance, side, mesh), so
    // changing or adding a draw moves every later building.
    for(int i=0;i<bld+bldn;i++) {
      // Random places come from Rand.f() scaled by pnum; fixed places are read from blds starting
      // at index 0.
      float fs = i<bld ? Rand.f()*this.pnum : blds[i-bld];
      // Distance across is 2.5 plus twice Rand.f(); an even Rand.i() puts it on the negative side.
      float t = 2.5f + 2.0f*Rand.f();
      if(Rand.i()%2 == 0) t = -t;
      Vec3 v = this.GetPointB(Rv.Set( fs, t, 0.0f ));
      // Rand.i()%4 picks one of the first four MeshBuild entries, so that array needs at least
      // four.
      GameObject build = (GameObject)Object.Instantiate(this.MeshBuild[Rand.i()%4]);
      // Only x and z come from the road point; y is forced to 0 whatever the road height there.
      build.transform.position = new Vector3( v.x, 0.0f, v.z );
      build.transform.rotation = Quaternion.identity;
    }
  }
  /*-------------------------------------------------------------------------------
    人口ゲートの生成
  -------------------------------------------------------------------------------*/
  private void Auto_Gate( int gaten, float[] gates, int[] gatet ) {
    int i, j; Rv rv; Vec3 v; Mat3 m; float roll;

    // j counts only type 2 gates, so their roll alternates +0.02, -0.02, +0.02 ... in the order
    // they appear in gates, whatever other types lie between.
    for(i=0, j=0;i<gaten;i++) {
      // Gates sit at the second value 0 at position gates[i]; gatet[i] picks both how the frame is
      // taken and which MeshGate prefab is used.
      rv = Rv.Set( gates[i], 0.0f, 0.0f );
      switch(gatet[i]) {
      case 0: {
        v = this.GetPoint(rv);
        m = this.GetMatrix(rv);
        roll = 0.0f;
      } break;
      case 1: {
        v = this.GetPoint(rv);
        // Type 1 takes its frame from GetMatrixT instead of GetMatrix.
        m = this.GetMatrixT(rv);
        roll = 0.0f;
      } break;
      case 2: {
        v = this.GetPoint(rv);
        m = this.GetMatrix(rv);
        if(j%2!=0) roll = -0.02f;
        else	   roll = 0.02f;
        j++;
      } break;
      // Unknown types fall back to the world origin and the unit matrix; MeshGate must still have
      // an entry at that index.
      default: {
        v = Vec3.Zero();
        m = Mat3.Unit();
        roll = 0.0f;
      }; break;
      }
      // Where the segment under the gate is R_NONE, the gate is raised 12.5 along its frame's y
      // axis.
      if(this.type[rv.i] == RoadType.R_NONE) v += m.Trans(Vec3.Set(0.0f,12.5f,0.0f));
      Gate gate = (Gate)Object.Instantiate(this.MeshGate[gatet[i]]);
      gate.transform.position = new Vector3( v.x, v.y, v.z );
      // Looks along the frame's y axis with -z as up, then hands the roll to the Gate component.
      gate.transform.rotation = Quaternion.LookRotation(
      new Vector3( m.vy.x, m.vy.y, m.vy.z ),
      new Vector3( -m.vz.x, -m.vz.y, -m.vz.z ) );
      gate.SetRotate(roll);
    }
  }

  /*===============================================================================
    コースをCourseDataより読み込む
  ===============================================================================*/
  private void CourseImport( CourseData data ) {
    // ベースの読み込み
    this.pnum = data.points.Length;
    Rv.SetLimit(this.pnum);

    // Copies pnum+2 points, wrapping with modulo so the two extra entries repeat the first two:
    // with 5 points, point[5] and point[6] hold points 0 and 1. An empty points array makes pnum 0
    // and the modulo throws DivideByZeroException.
    for(int i=0;i<this.pnum+2;i++) {
      Point p = data.pointAtIndex(i % this.pnum);
      this.point[i] = Vec3.Set(p.x, p.y , p.z);
    }
    // ScaleVector, DefineSvec and the angle helpers are given NUM_POINT as their count rather than
    // pnum+2.
    ScaleVector( this.point, Vec3.Set( 1.0f, 1.0f, 1.0f ), NUM_POINT );
    this.CalcCenter();
    DefineSvec( this.point, this.slpot, NUM_POINT );

    // 曲率を座標に変換して反映
    for(int i=0;i<this.pnum+2;i++) {
      // Angles go through the same pnum+2 wrap as the points.
      Point p = data.pointAtIndex(i % this.pnum);
      this.angk[i] = p.r;
    }
    ScaleAngle( this.angk, 0.017444445f, NUM_POINT );
    DefineSang( this.angk, this.angs, NUM_POINT );
    AutoCourseTexture( this.pnum, this.texnum );
    // 拡張の読み込み
    for(int i=0;i<this.pnum+2;i++) {
      // Shapes use the same wrap. Each type string maps to a RoadType; R_WALL is the default, so a
      // null or unknown type builds the same road as ROAD_NORMAL.
      Shape sp = data.shapeAtIndex(i % this.pnum);
      RoadType roadtype = RoadType.R_WALL;
      if( "ROAD_NONE".Equals(sp.type) ) {
        roadtype = RoadType.R_NONE;
      } else if( "ROAD_NOGUARD".Equals(sp.type) ) {
        roadtype = RoadType.R_FLAT;
      } else if( "ROAD_GUARDFLAT".Equals(sp.type) ) {
        roadtype = RoadType.R_SIDE;
      } else if( "ROAD_NORMAL".Equals(sp.type) ) {
        roadtype = RoadType.R_WALL;
      } else if( "ROAD_TUNNEL".Equals(sp.type) ) {
        roadtype = RoadType.R_TUNN;
      } else if( "ROAD_RAIL".Equals(sp.type) ) {
        roadtype = RoadType.R_RAIL;
      } else if( "ROAD_GUARDLOW".Equals(sp.type) ) {
        roadtype = RoadType.R_WAL1;
      } else if( "ROAD_GUARDHIGH".Equals(sp.type) ) {
        roadtype = RoadType.R_WAL2;
      } else if( "ROAD_GUARDWIDE".Equals(sp.type) ) {
        roadtype = RoadType.R_WAL3;
      }
      // Type and the start and end width, height and dent are entered per index, including the two
      // wrapped extras.
      this.InputType(i, roadtype);
      this.InputLand(	i,
                		 sp.start.width, sp.end.width,
                		 sp.start.height, sp.end.height,
                		 sp.start.dent, sp.end.dent );
    }
    // These run only after every index has its type and land data.
    this.DefineLength();
    this.DefineFallLimit();
    this.DefineDiv();
    this.DefineTexture();

    // エフェクト設定
    this.effect.Clear();
    // effects may be null; then no entry is built and only Optimize runs.
    if(data.effects != null) {
      for(int i=0; i < data.effects.Length;i++) {
        Effect.Position position = Effect.Position.Center;			// 配置
        // Any location other than LEFT or RIGHT, including null, stays Center.
        if( "LEFT".Equals( data.effects[i].location ) ) {
          position = Effect.Position.Left;
        } else if( "RIGHT".Equals( data.effects[i].location ) ) {
          position = Effect.Position.Right;
        }
        // Only EFFECT_SPEED (Lev1 with SpdVec) and EFFECT_JUMP (Lev2 with JmpVec) are built; any
        // other type is skipped.
        if( "EFFECT_SPEED".Equals( data.effects[i].type ) ) {
          this.effect.Build(	data.effects[i].position,
                			 data.effects[i].size,
          position, Effect.State.Lev1 );
          this.effect.Param( 18, 80, Effect.SpdVec );
        } else if( "EFFECT_JUMP".Equals( data.effects[i].type ) ) {
          this.effect.Build(	data.effects[i].position,
                			 data.effects[i].size,
          position, Effect.State.Lev2 );
          this.effect.Param( 18, 80, Effect.JmpVec );
        }
      }
    }
    // Optimize runs once, after all entries are added, and is given this course.
    this.effect.Optimize( this );

    // 建物建設
    int bldn = 0;
    float[] blds = new float[2];
    // bldn is 0, so only DEFAULT_BLD random buildings are placed and blds is never read.
    this.Auto_Build( DEFAULT_BLD, bldn, blds );

    // ゲート建設
    int gaten = 0;
    float[] gates = new float[1];
    int[] gatet = new int[1];
    // gaten is 0, so no gate is built and the one-element arrays are never read.
    this.Auto_Gate( gaten, gates, gatet );

    // エキストラ情報
    this.title = courseData.name.ToUpper();	// ステージ名
    // CalcRivalPos takes the start position computed here, so these two calls keep this order.
    this.start_pos = CalcStartPos( - 100 );		// 開始座標
    this.rival_top = CalcRivalPos( this.start_pos, 0.0f );
    this.basis_tim = CalcBasisTim( 6521, 5508 );		// 目標タイムの最高,最低
  }

  /*===============================================================================
    3Dモデル化
  ===============================================================================*/
  /*-------------------------------------------------------------------------------
    3Dモデルの生成(コース装置用)
  -------------------------------------------------------------------------------*/
  private void modelCourse() {
    float dn;
    // Running texture v offset per texture number, shared across segments, so later segments with
    // the same texture continue its pattern; texnum values must be 0 to 7.
    float[] tex = new float[8];
    for(int i=0;i<this.pnum;i++) {
      // Gaps and rail segments get no road surface.
      if(this.type[i] == RoadType.R_NONE) continue;
      if(this.type[i] == RoadType.R_RAIL) continue;
      // Points at -1 and 1 across the middle of the segment, giving its width there.
      Rv rv0 = Rv.Set(i, 0.5f, -1.0f, 0.0f);
      Vec3 v0 = this.GetPointB(rv0);
      Rv rv1 = Rv.Set(i, 0.5f, 1.0f, 0.0f);
      Vec3 v1 = this.GetPointB(rv1);
      Vec3 vn = v0-v1;
      // Texture repeats along the segment: 1.2 times length over that width, floored. Length 30
      // and width 10 give 3.6, so 3.
      dn = 1.2f*this.length[i]/vn.Length();
      dn = Mathf.Floor(dn);

      // Vertices are stored relative to the segment's middle point ev, where the Primitive is
      // placed.
      Primitive prim = (Primitive)Object.Instantiate( Prim,
                                					   Vector3.zero, Quaternion.identity );
      prim.Clear();
      // 原点設定 ƒ
      Vec3 ev = this.GetPoint(Rv.Set(i, 0.5f, 0.0f, 0.0f));
      prim.transform.position = new Vector3( ev.x, ev.y, ev.z );
      prim.transform.rotation = Quaternion.identity;
      prim.GetComponent<Renderer>().material = MaterialRoad[this.texnum[i]];
      // Grid of divs[i] rows along and divt[i] columns across from -1 to 1. The 0.001 margin keeps
      // float drift from adding a sliver step, and the last row and column end exactly at 1: with
      // divt 4 the columns start at -1, -0.5, 0, 0.5.
      float idy = 1.0f / this.divs[i];
      float idx = 2.0f / this.divt[i];
      for(float y=0.0f;y<1.0f-0.001f;y+=idy) {
        float y1 = y + idy;
        if(y1 > 1.0f-0.001f) y1 = 1.0f;
        for(float x=-1.0f;x<1.0f-0.001f;x+=idx) {
          float x1 = x + idx;
          if(x1 > 1.0f-0.001f) x1 = 1.0f;

          Rv rv;
          Mat3 mat;
          Vec3[] v = new Vec3[4], n = new Vec3[4];
          float[] tx = new float[4], ty = new float[4];
          rv = Rv.Set(i, y, x, 0.0f);
          // Each corner's normal is the y axis of the frame at that corner.
          v[0] = this.GetPointB(rv) - ev; mat = this.GetMatrixB(rv); n[0] = mat.vy;
          rv = Rv.Set(i, y, x1, 0.0f);
          v[1] = this.GetPointB(rv) - ev; mat = this.GetMatrixB(rv); n[1] = mat.vy;
          rv = Rv.Set(i, y1, x, 0.0f);
          v[2] = this.GetPointB(rv) - ev; mat = this.GetMatrixB(rv); n[2] = mat.vy;
          rv = Rv.Set(i, y1, x1, 0.0f);
          v[3] = this.GetPointB(rv) - ev; mat = this.GetMatrixB(rv); n[3] = mat.vy;

          // u is |x|, so the texture mirrors about the centre line: 1 at each edge, 0 in the
          // middle. v starts at the running offset and the far row adds dn/divs[i].
          tx[0] = x;																			ty[0] = tex[texnum[i]];
          tx[1] = x+idx;																		ty[1] = tex[texnum[i]];
          tx[2] = x;																			ty[2] = tex[texnum[i]]+dn/this.divs[i];
          tx[3] = x+idx;																		ty[3] = tex[texnum[i]]+dn/this.divs[i];
          if(tx[0] < 0.0f) tx[0] = -tx[0]; if(tx[1] < 0.0f) tx[1] = -tx[1];
          if(tx[2] < 0.0f) tx[2] = -tx[2]; if(tx[3] < 0.0f) tx[3] = -tx[3];

          // Two triangles per cell, (2,1,0) and (1,2,3); reordering them turns that face around.
          prim.AddVertex( v[2], n[2], tx[2], ty[2] );
          prim.AddVertex( v[1], n[1], tx[1], ty[1] );
          prim.AddVertex( v[0], n[0], tx[0], ty[0] );
          prim.AddVertex( v[1], n[1], tx[1], ty[1] );
          prim.AddVertex( v[2], n[2], tx[2], ty[2] );
          prim.AddVertex( v[3], n[3], tx[3], ty[3] );
        }
        // The offset moves on one row and wraps only after the row is built, so a quad's far edge
        // may exceed 1 without a seam. With dn 3 and divs 4 the rows start at 0, 0.75, 0.5, 0.25.
        tex[texnum[i]]+=dn/this.divs[i];
        if(tex[texnum[i]] > 1.0f) tex[texnum[i]]-=Mathf.Floor(tex[texnum[i]]);
      }
      prim.Optimize();
    }
  }

  /*-------------------------------------------------------------------------------
    3Dモデルの生成(エフェクト板用)
  -------------------------------------------------------------------------------*/
  private void Effect_Modeling() {
    // A board on the road under each Info ring, over its width (siz.x) and depth (siz.z), lifted
    // a little off the road.
    const int div = 4;
    for(int k=0;k<this.effect.num;k++) {
      if(this.effect.type[k] != Effect.Type.Info) continue;
      Rv rc = this.effect.rv[k];
      // w is the half-size across as a fraction of GetWide at the entry, d the half-size along as
      // a fraction of the segment's length: siz.x 3 with GetWide 6 gives w 0.5, so the board spans
      // rc.t-0.5 to rc.t+0.5.
      float w = this.effect.siz[k].x / this.GetWide(rc.i, rc.s);
      float d = this.effect.siz[k].z / this.length[rc.i];
      Primitive prim = (Primitive)Object.Instantiate( Prim, Vector3.zero, Quaternion.identity );
      prim.Clear();
      Vec3 ev = this.effect.vec[k];
      prim.transform.position = new Vector3( ev.x, ev.y, ev.z );
      prim.transform.rotation = Quaternion.identity;
      prim.GetComponent<Renderer>().material = MaterialEffectBoard;
      for(int y=0;y<div;y++) {
        for(int x=0;x<div;x++) {
          Vec3[] v = new Vec3[4], n = new Vec3[4];
          float[] tx = new float[4], ty = new float[4];
          // Corners in modelCourse's order: (y,x), (y,x1), (y1,x), (y1,x1). Fs keeps pnum added
          // so a board across the start line does not go below 0.
          for(int c=0;c<4;c++) {
            // c%2 gives the column step and c/2 the row step, so c 0 to 3 gives (0,0), (1,0),
            // (0,1), (1,1); tx and ty run 0 to 1 in quarters and double as texture coordinates.
            tx[c] = (float)(x+c%2)/div;
            ty[c] = (float)(y+c/2)/div;
            // Maps ty 0 to 1 onto fs-d to fs+d along and tx 0 to 1 onto t-w to t+w across.
            Rv rv = Rv.Set( this.pnum+rc.GetFs()+d*(2.0f*ty[c]-1.0f), rc.t+w*(2.0f*tx[c]-1.0f), 0.05f );
            v[c] = this.GetPointB(rv) - ev; n[c] = this.GetMatrixB(rv).vy;
          }
          // Same winding as the road surface.
          prim.AddVertex( v[2], n[2], tx[2], ty[2] );
          prim.AddVertex( v[1], n[1], tx[1], ty[1] );
          prim.AddVertex( v[0], n[0], tx[0], ty[0] );
          prim.AddVertex( v[1], n[1], tx[1], ty[1] );
          prim.AddVertex( v[2], n[2], tx[2], ty[2] );
          prim.AddVertex( v[3], n[3], tx[3], ty[3] );
        }
      }
      prim.Optimize();
    }
  }

  /*-------------------------------------------------------------------------------
    3Dモデルの生成(ガード用)
  -------------------------------------------------------------------------------*/
  private void modelGuard() {
    Wdat w;
    // Each road type lays one or more strips; the last argument of each call is the MaterialGuard
    // index. Strips drawn through modelGuardSubBat also get the strip from Wdat.Reverse(). R_NONE
    // and unlisted types get nothing.
    for(int i=0;i<this.pnum;i++) {
      switch(this.type[i]) {
      default: break;
      case RoadType.R_NONE: break;
      case RoadType.R_FLAT: {
        w=Wdat.Set(0.0f, 0.0f, 0.0f,	1.0f, 0.0f, this.bottom[i],	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 6 );
        w=Wdat.Set(0.0f, this.bottom[i], 0.0f,	1.0f, 0.0f, this.bottom[i],	1.0f, -1.0f);
        this.modelGuardSub( i, w, 8 );
      } break;
      case RoadType.R_SIDE: {
        w=Wdat.Set(0.0f, 0.0f, 0.0f,	1.0f, this.g_w[i], 0.0f,	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 0 );
        w=Wdat.Set(this.g_w[i], 0.0f, 0.0f,	1.0f, this.g_w[i], this.bottom[i],	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 6 );
        w=Wdat.Set(this.g_w[i], this.bottom[i], 0.0f,	1.0f, -this.g_w[i], this.bottom[i],	1.0f, -1.0f);
        this.modelGuardSub( i, w, 8 );
      } break;
      case RoadType.R_WALL: {
        w=Wdat.Set(0.0f, 0.0f, 0.0f,	1.0f, this.g_w[i], this.g_h[i],	1.0f, 1.0f);
        // Material 1 when g_h is below 3, otherwise 2: g_h 2.5 uses 1.
        this.modelGuardSubBat( i, w, this.g_h[i]<3.0f?1:2 ); // 線の数を変更
        w=Wdat.Set(this.g_w[i], this.g_h[i], 0.0f,	1.0f, this.g_w[i], this.bottom[i],	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 6 );
        w=Wdat.Set(this.g_w[i], this.bottom[i], 0.0f,	1.0f, 0.0f, 0.0f,	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 7 );
        w=Wdat.Set(this.g_w[i], this.bottom[i], 0.0f,	1.0f, -this.g_w[i], this.bottom[i],	1.0f, -1.0f);
        this.modelGuardSub( i, w, 8 );
      } break;
      // Rails use materials 3 and 7; modelCourse builds no road surface for them and modelCap no
      // end faces.
      case RoadType.R_RAIL: {
        w=Wdat.Set(0.0f, 0.0f, 0.0f,	1.0f, this.g_w[i], this.g_h[i],	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 3 );
        w=Wdat.Set(this.g_w[i], this.g_h[i], 0.0f,	1.0f, this.g_w[i], this.bottom[i],	1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 7 );
        w=Wdat.Set(this.g_w[i], this.bottom[i], 1.0f,	1.0f, 0.0f, 0.0f,	0.0f, 1.0f);
        this.modelGuardSubBat( i, w, 3 );
      } break;
      // Tunnel strips include roof pieces sized by g_t times MODEL_TUNNEL_ROOF_SCALE; the
      // modelGuardSub calls draw one strip only.
      case RoadType.R_TUNN: {
        w=Wdat.Set(0.0f, 0.0f, 0.0f,	1.0f, -this.g_t[i]*MODEL_TUNNEL_ROOF_SCALE, this.g_t[i],1.0f, 1.0f);
        this.modelGuardSubBat( i, w, 4 );
        w=Wdat.Set(-this.g_t[i]*MODEL_TUNNEL_ROOF_SCALE, this.g_t[i], 0.0f,	1.0f, this.g_t[i]*MODEL_TUNNEL_ROOF_SCALE, this.g_t[i],	1.0f, -1.0f);
        this.modelGuardSub( i, w, 5 );
        w=Wdat.Set(this.g_w[i], this.g_h[i], 1.0f,	1.0f, this.g_w[i], this.bottom[i],	0.0f, 1.0f);
        this.modelGuardSubBat( i, w, 8 );
        w=Wdat.Set(-this.g_w[i], this.g_h[i], 1.0f,	-1.0f, this.g_w[i], this.g_h[i],	0.0f, 1.0f);
        this.modelGuardSub( i, w, 8 );
        w=Wdat.Set(this.g_w[i], this.bottom[i], 1.0f,	1.0f, -this.g_w[i], this.bottom[i],	0.0f, -1.0f);
        this.modelGuardSub( i, w, 8 );
      } break;
      }
    }
  }
  /*-------------------------------------------------------------------------------
    ガード用モデルバッチ
  -------------------------------------------------------------------------------*/
  private void modelGuardSubBat( int i, Wdat w, int ti ) {
    // Draws w, then the strip from w.Reverse(); reassigning the parameter leaves the caller's
    // variable unchanged.
    this.modelGuardSub( i, w, ti );
    w = w.Reverse();
    this.modelGuardSub( i, w, ti );
  }
  /*-------------------------------------------------------------------------------
    ガード用モデル
  -------------------------------------------------------------------------------*/
  private void modelGuardSub( int i, Wdat w, int ti ) {
    float dy; float ty = 0.0f;
    Rv rv;
    Vec3 sv;

    // Strip ends at the segment's middle, each offset by its own x and y in the frame there.
    rv = Rv.Set( i, 0.5f, w.dir1, 0.0f );
    sv = this.GetPointB(rv);
    sv += this.GetMatrix(rv).Trans( Vec3.Set( w.x1, w.y1, 0.0f ) );

    rv = Rv.Set( i, 0.5f, w.dir2, 0.0f );
    Vec3 dv = this.GetPointB(rv);
    dv += this.GetMatrix(rv).Trans( Vec3.Set( w.x2, w.y2, 0.0f ) );

    Vec3 vn = sv-dv;

    // Texture repeats along: 0.6 times length over the strip's width, floored. Length 30 and width
    // 4 give 4.5, so 4.
    dy = 0.6f*this.length[i]/vn.Length();
    dy = Mathf.Floor(dy);

    // One Primitive per strip, placed at the segment's middle point; vertices are relative to it.
    Primitive prim = (Primitive)Object.Instantiate( Prim,
                                				   Vector3.zero, Quaternion.identity );
    prim.Clear();
    // 原点設定 ƒ
    Vec3 ev = this.GetPoint(Rv.Set(i, 0.5f, 0.0f, 0.0f));
    prim.transform.position = new Vector3( ev.x, ev.y, ev.z );
    prim.transform.rotation = Quaternion.identity;
    prim.GetComponent<Renderer>().material = MaterialGuard[ti];
    float idy = 1.0f / this.divs[i];
    // Rows along the segment as in modelCourse, but one cell across; ty restarts at 0 for every
    // strip.
    for(float y=0.0f;y<1.0f-0.001f;y+=idy) {
      float y1 = y + idy;
      if(y1 > 1.0f-0.001f) y1 = 1.0f;
      Rv rv0;
      Mat3 mat;
      Vec3[] v = new Vec3[4], n = new Vec3[4];
      float[] tx = new float[4], ty1 = new float[4];

      // 基底ベクトルを求めて修正
      Mat3 m = new Mat3();
      float vx, vy, vv;
      // Cross-section direction from side 1 to side 2 in the local plane, using GetWide at this
      // row. m takes it as x and its quarter turn as y, so Multi with the road frame gives a
      // normal square to the strip. A vertical strip with equal x and dir and y rising by h gives
      // vx 0 and m.vy (-1, 0, 0). If both ends coincide, vv is 0 and the normal is NaN.
      vx = ( this.GetWide(i,y) )*w.dir2+w.x2-( (this.GetWide(i,y) )*w.dir1+w.x1 );
      vy = w.y2 - w.y1;
      vv = Mathf.Sqrt(vx*vx + vy*vy);
      m.vx = Vec3.Set( vx/vv, vy/vv, 0.0f );
      m.vy = Vec3.Set( -vy/vv, vx/vv, 0.0f );
      m.vz = Vec3.Set( 0.0f, 0.0f, 1.0f );
      rv0 = Rv.Set(i, y, w.dir1, 0.0f);
      v[0] = this.GetPointB(rv0) + this.GetMatrix(rv0).Trans( Vec3.Set( w.x1, w.y1, 0.0f ) ) - ev;
      mat = Mat3.Multi( m, this.GetMatrix(rv0) );
      n[0] = mat.vy;
      rv0 = Rv.Set(i, y, w.dir2, 0.0f);
      v[1] = this.GetPointB(rv0) + this.GetMatrix(rv0).Trans( Vec3.Set( w.x2, w.y2, 0.0f ) ) - ev;
      mat = Mat3.Multi( m, this.GetMatrix(rv0) );
      n[1] = mat.vy;

      // Worked out again for the far row, since GetWide can change along the segment.
      vx = ( this.GetWide(i,y1) )*w.dir2+w.x2-( (this.GetWide(i,y1) )*w.dir1+w.x1 );
      vy = w.y2 - w.y1;
      vv = Mathf.Sqrt(vx*vx + vy*vy);
      m.vx = Vec3.Set( vx/vv, vy/vv, 0.0f );
      m.vy = Vec3.Set( -vy/vv, vx/vv, 0.0f );
      m.vz = Vec3.Set( 0.0f, 0.0f, 1.0f );
      rv0 = Rv.Set(i, y1, w.dir1, 0.0f);
      v[2] = this.GetPointB(rv0) + this.GetMatrix(rv0).Trans( Vec3.Set( w.x1, w.y1, 0.0f ) ) - ev;
      mat = Mat3.Multi( m, this.GetMatrix(rv0) );
      n[2] = mat.vy;
      rv0 = Rv.Set(i, y1, w.dir2, 0.0f);
      v[3] = this.GetPointB(rv0) + this.GetMatrix(rv0).Trans( Vec3.Set( w.x2, w.y2, 0.0f ) ) - ev;
      mat = Mat3.Multi( m, this.GetMatrix(rv0) );
      n[3] = mat.vy;

      // u is fixed per side from tx1 and tx2; v advances dy/divs[i] per row and wraps after the
      // row, as on the road.
      tx[0] = w.tx1;	 									  		ty1[0] = ty;
      tx[1] = w.tx2;														ty1[1] = ty;
      tx[2] = w.tx1;														ty1[2] = ty+dy/this.divs[i];
      tx[3] = w.tx2;														ty1[3] = ty+dy/this.divs[i];

      prim.AddVertex( v[2], n[2], tx[2], ty1[2] );
      prim.AddVertex( v[1], n[1], tx[1], ty1[1] );
      prim.AddVertex( v[0], n[0], tx[0], ty1[0] );
      prim.AddVertex( v[1], n[1], tx[1], ty1[1] );
      prim.AddVertex( v[2], n[2], tx[2], ty1[2] );
      prim.AddVertex( v[3], n[3], tx[3], ty1[3] );

      ty+=dy/this.divs[i];
      if(ty > 1.0f) ty-=Mathf.Floor(ty);
    }
    prim.Optimize();
  }

  /*-------------------------------------------------------------------------------
    ガード側面用モデル
  -------------------------------------------------------------------------------*/
  private void modelCap() {
    // One cap Primitive per segment except R_NONE, centred on its middle point; every face of the
    // segment goes into that mesh.
    for(int i=0;i<this.pnum;i++) {
      if(this.type[i] == RoadType.R_NONE) continue;
      Primitive prim = (Primitive)Object.Instantiate( Prim,
                                					   Vector3.zero, Quaternion.identity );
      prim.Clear();
      Vec3 cv = this.GetPoint(Rv.Set(i, 0.5f, 0.0f, 0.0f));
      prim.transform.position = new Vector3( cv.x, cv.y, cv.z );
      prim.transform.rotation = Quaternion.identity;
      prim.GetComponent<Renderer>().material = MaterialCap;
      Cdat[] c = new Cdat[4];
      if(this.type[i] != RoadType.R_RAIL) {
        // レールは下向きの面は貼らない
        float idx = 2.0f / this.divt[i];
        // For each column across, two faces from the road surface down to bottom minus GetHole at
        // that column: one at the segment's first end (front) and one at its last.
        for(float x=-1.0f;x<1.0f-0.001f;x+=idx) {
          float x1 = x + idx;
          if(x1 > 1.0f-0.001f) x1 = 1.0f;

          c[0] = Cdat.Set( 0.0f,	0.0f,	x );
          c[1] = Cdat.Set( 0.0f,	0.0f,	x1 );
          c[2] = Cdat.Set( 0.0f,	this.bottom[i]-GetHole( Rv.Set( i, 0.0f, x, 0.0f ) ),	x );
          c[3] = Cdat.Set( 0.0f,	this.bottom[i]-GetHole( Rv.Set( i, 0.0f, x1, 0.0f ) ),	x1 );
          this.modelCapSub( prim, i, c, true );

          c[0] = Cdat.Set( 0.0f,	0.0f,	x );
          c[1] = Cdat.Set( 0.0f,	0.0f,	x1 );
          c[2] = Cdat.Set( 0.0f,	this.bottom[i]-GetHole( Rv.Set( i, 1.0f, x, 0.0f ) ),	x );
          c[3] = Cdat.Set( 0.0f,	this.bottom[i]-GetHole( Rv.Set( i, 1.0f, x1, 0.0f ) ),	x1 );
          this.modelCapSub( prim, i, c, false );
        }
      }
      // Side caps by type, each drawn at both ends and again mirrored through modelCapSubBat.
      switch(this.type[i]) {
      case RoadType.R_SIDE: {
        c[0] = Cdat.Set( 0.0f,		0.0f,										1.0f );
        c[1] = Cdat.Set( this.g_w[i],	0.0f,										1.0f );
        c[2] = Cdat.Set( 0.0f,		this.bottom[i],								1.0f );
        c[3] = Cdat.Set( this.g_w[i],	this.bottom[i],								1.0f );

        this.modelCapSubBat( prim, i, c );
      } break;
      case RoadType.R_WALL: {
        c[0] = Cdat.Set( 0.0f,		0.0f,										1.0f );
        c[1] = Cdat.Set( this.g_w[i],	this.g_h[i],								1.0f );
        c[2] = Cdat.Set( 0.0f,		this.bottom[i],								1.0f );
        c[3] = Cdat.Set( this.g_w[i],	this.bottom[i],								1.0f );

        this.modelCapSubBat( prim, i, c );
      } break;
      case RoadType.R_TUNN: {
        c[0] = Cdat.Set( 0.0f,		0.0f,										1.0f );
        c[1] = Cdat.Set( this.g_w[i],	0.0f,										1.0f );
        c[2] = Cdat.Set( 0.0f,		this.bottom[i],								1.0f );
        c[3] = Cdat.Set( this.g_w[i],	this.bottom[i],								1.0f );
        this.modelCapSubBat( prim, i, c );

        c[0] = Cdat.Set( -this.g_t[i]*MODEL_TUNNEL_ROOF_SCALE,this.g_t[i],			1.0f );
        c[1] = Cdat.Set( this.g_w[i],	this.g_t[i],								1.0f );
        c[2] = Cdat.Set( 0.0f,		0.0f,										1.0f );
        c[3] = Cdat.Set( this.g_w[i],	0.0f,										1.0f );
        this.modelCapSubBat( prim, i, c );

        // This quad already has two corners with -1 as the last argument, so it is drawn at both
        // ends directly instead of through modelCapSubBat.
        c[1] = Cdat.Set( this.g_w[i],	this.g_h[i],								1.0f );
        c[0] = Cdat.Set( -this.g_w[i],	this.g_h[i],								-1.0f );
        c[3] = Cdat.Set( this.g_w[i],	this.g_t[i],								1.0f );
        c[2] = Cdat.Set( -this.g_w[i],	this.g_t[i],								-1.0f );
        this.modelCapSub( prim, i, c, true );
        this.modelCapSub( prim, i, c, false );
      } break;
      case RoadType.R_RAIL: {
        c[0] = Cdat.Set( 0.0f,		0.0f,										1.0f );
        c[1] = Cdat.Set( this.g_w[i],	this.g_h[i],								1.0f );
        c[2] = Cdat.Set( this.g_w[i],	this.bottom[i],								1.0f );
        // A null fourth corner makes every modelCapSub call draw one triangle.
        c[3] = null;

        this.modelCapSubBat( prim, i, c );
      } break;
      }

      prim.Optimize();
    }
  }
  /*-------------------------------------------------------------------------------
    ガード側面用モデルバッチ(エッジ分離)
  -------------------------------------------------------------------------------*/
  private void modelCapSubBat( Primitive prim, int i, Cdat[] c ) {
    // Draws the corners at both ends, then each reversed corner with 0 and 1 swapped, and 2 and 3
    // when present; the swap turns the triangle winding around. c is changed in place, so callers
    // refill it before reuse, as modelCap does.
    this.modelCapSub( prim, i, c, true );
    this.modelCapSub( prim, i, c, false );
    c[0] = c[0].Reverse();
    c[1] = c[1].Reverse();
    c[2] = c[2].Reverse();
    if(c[3] != null) c[3] = c[3].Reverse();
    Cdat tc = c[0];
    c[0] = c[1];
    c[1] = tc;
    if(c[3] != null) {
      tc = c[2];
      c[2] = c[3];
      c[3] = tc;
    }
    this.modelCapSub( prim, i, c, true );
    this.modelCapSub( prim, i, c, false );
  }
  /*-------------------------------------------------------------------------------
    ガード側面用モデル設計(エッジ)
  -------------------------------------------------------------------------------*/
  private void modelCapSub( Primitive prim, int n, Cdat[] c, bool front ) {
    Vec3 cv;

    // cv comes from the Primitive's position, so the caller must place the Primitive before
    // calling.
    Vector3 pos = prim.transform.position;
    cv = Vec3.Set(pos.x,
                 prim.transform.position.y,
                 prim.transform.position.z);

    Vec3[] v = new Vec3[4], n1 = new Vec3[4];
    float[] tx = new float[4], ty = new float[4];

    for(int i=0;i<4;i++) {
      if(c[i] == null) continue;
      // front picks the segment's first end (0) or its last (1).
      Rv rv = Rv.Set( n, front?0.0f:1.0f, c[i].dir, 0.0f );
      Vec3 v0 = this.GetPoint(rv);
      Mat3 mat = this.GetMatrix(rv);
      // Corner offset is the road's width and height at that point plus the corner's own x and y,
      // turned by the frame there.
      Vec3 v1 = Vec3.Set( this.GetWidth(rv)+c[i].x,
                         this.GetHeight(rv)+c[i].y, 0.0f );
      v0 += mat.Trans(v1);
      v[i]	= v0 - cv;
      // The normal points along -z at the front end and +z at the back; texture coordinates are
      // that offset times MODEL_CAP_TEXTURE_SCALE, negated at the back.
      n1[i]	= mat.vz*(front?-1.0f:1.0f);
      ty[i]	= v1.y*MODEL_CAP_TEXTURE_SCALE*(front?1.0f:-1.0f);
      tx[i]	= v1.x*MODEL_CAP_TEXTURE_SCALE*(front?1.0f:-1.0f);
    }
    // Front uses (0,1,2) and back (2,1,0), the opposite winding to match the opposite normals.
    if(front) {
      prim.AddVertex( v[0], n1[0], tx[0], ty[0] );
      prim.AddVertex( v[1], n1[1], tx[1], ty[1] );
      prim.AddVertex( v[2], n1[2], tx[2], ty[2] );
    } else {
      prim.AddVertex( v[2], n1[2], tx[2], ty[2] );
      prim.AddVertex( v[1], n1[1], tx[1], ty[1] );
      prim.AddVertex( v[0], n1[0], tx[0], ty[0] );
    }
    // With three corners only the first triangle is drawn.
    if(c[3] == null) return;
    // Second triangle (3,2,1) at the front, (1,2,3) at the back.
    if(front) {
      prim.AddVertex( v[3], n1[3], tx[3], ty[3] );
      prim.AddVertex( v[2], n1[2], tx[2], ty[2] );
      prim.AddVertex( v[1], n1[1], tx[1], ty[1] );
    } else {
      prim.AddVertex( v[1], n1[1], tx[1], ty[1] );
      prim.AddVertex( v[2], n1[2], tx[2], ty[2] );
      prim.AddVertex( v[3], n1[3], tx[3], ty[3] );
    }
  }
}
